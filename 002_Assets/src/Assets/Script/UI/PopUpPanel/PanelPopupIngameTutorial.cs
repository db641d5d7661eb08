/*
 * Steps through a sequence of tutorial pages, one at a time. OnIn hides all pages and shows the
 * first, and each accepted click advances a page. After the last page the panel closes and clears
 * eventOut. When SetData set the tutorial flag, btnNext is ignored and only the btnNext2 buttons
 * advance.
 */
using UnityEngine;

public class PanelPopupIngameTutorial : UIPopupPanel
{
    public GameObject btnNext;
    public GameObject[] btnNext2;
    public GameObject[] tutoLists;

    private int prevIndex;
    private int currentIndex;
    private bool m_isOut = false;
    bool m_isTuto;

    void Awake()
    {
        UIEventListener.Get(btnNext).onClick = OnClickFunction;

        for (int i = 0; i < btnNext2.Length; i++)
        {
            UIEventListener.Get(btnNext2[i]).onClick = OnClickFunction;
        }
    }

    public void SetData(bool isTuto)
    {
        m_isTuto = isTuto;
    }

    protected override void OnIn(bool isFirstCall)
    {
        m_isOut = false;

        if (tutoLists.Length == 0)
        {
            OutNow();
        }

        for (int i = 0; i < tutoLists.Length; i++)
        {
            tutoLists[i].SetActive(false);
        }

        prevIndex = 0;
        currentIndex = 0;

        nextPopup();

    }


    void nextPopup()
    {
        // prevIndex trails currentIndex by one after each step. On the first call both are 0, so
        // page 0 is hidden and then shown again at once.
        if (currentIndex < tutoLists.Length)
        {
            tutoLists[prevIndex].SetActive(false);
            tutoLists[currentIndex].SetActive(true);
            prevIndex = currentIndex;
            currentIndex++;
        }
        else
        {
            m_isOut = true;
            Out();
            eventOut = null;
        }
    }

    void OnClickFunction(GameObject obj)
    {
        // m_isOut blocks further clicks once the closing step has run.
        if (m_isOut) return;

        if (obj == btnNext)
        {
            if (!m_isTuto) nextPopup();
        }
        else
        {
            for (int i = 0; i < btnNext2.Length; i++)
            {
                if (obj == btnNext2[i])
                {
                    nextPopup();
                    return;
                }
            }
        }
    }
}
