/*
 * Builds a grid of character slots by cloning a hidden template, one slot per character and in
 * list order. Each clone's PanelMyRoomSingerSlot loads the portrait asynchronously through the
 * resource manager and tints it by whether the character is active. A distance-driven 0–1 value
 * raises the portrait's depth by one whenever the value is below 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class PanelMyRoomSingerGroup : MonoBehaviour {
    public UIGrid	uiGrid;
    public GameObject originalSlot;
    
    List<GameObject> m_vSlot = new List<GameObject>();

    /// <summary>
    /// Detaches old slots before destroying them, because Destroy is deferred to the end of the
    /// frame and Reposition would still lay them out as children.
    /// </summary>
    public void Play(List<AccountGameCharacter> vAccountGameCharacter) {
        originalSlot.SetActive(false);
        foreach (GameObject slot in m_vSlot) {
            slot.transform.parent = null;
            GameObject.Destroy(slot);
        }
        m_vSlot.Clear();
        
        int sortOrder = 0;
        foreach (AccountGameCharacter accountGameCharacter in vAccountGameCharacter) {
            GameObject newSlot = MakeSlot(sortOrder, accountGameCharacter);
            m_vSlot.Add(newSlot);
            
            ++sortOrder;
        }
        
        uiGrid.Reposition();
        
        // The group shows itself only when there are slots, and an empty list leaves its active
        // state as it was.
        if (m_vSlot.Count > 0) {
            gameObject.SetActive(true);
        }
    }
    
    GameObject MakeSlot(int sortOrder, AccountGameCharacter accountGameCharacter) {
        GameObject newSlot = (GameObject)GameObject.Instantiate(originalSlot);
        
        PanelMyRoomSingerSlot panelSlot = newSlot.GetComponent<PanelMyRoomSingerSlot>();
        panelSlot.Play(accountGameCharacter);

        Utility.SetParentSaveChildLocalTranform(uiGrid.transform, newSlot.transform);
        // Zero-padded names ("000", "001") keep the list order if the grid sorts its children by
        // name.
        newSlot.name = string.Format("{0:000}", sortOrder);

        newSlot.SetActive(true);
        
        return newSlot;
    }
}

public class PanelMyRoomSingerSlot : MonoBehaviour {
    public UITexture texPhoto;
    public UILabel labelGameCharacterName;
    public Value01FromDistance value01FromDistance;
    public Color unlockColor = Color.white;
    public Color lockColor = Color.black;
    
    int m_startDepth;
    
    void Awake() {
        m_startDepth = texPhoto.depth;
    }
    
    /// <summary>
    /// Cancels loads still pending with these callbacks before asking for new ones, so a late image
    /// for a previously shown character is not applied.
    /// </summary>
    public void Play(AccountGameCharacter accountGameCharacter) {
        value01FromDistance.eventChange01 = OnChange01;

        texPhoto.mainTexture = null;
        
        MonoSingleton<ResourceManager>.Instance.CancelReserve(LoadImage);
        MonoSingleton<ResourceManager>.Instance.CancelReserve(LoadImageAlpha);

        MonoSingleton<ResourceManager>.Instance.GetGameCharacter(accountGameCharacter.CharacterAssetImage, LoadImage, LoadImageAlpha);
        if (accountGameCharacter.IsActive) {
            texPhoto.color = unlockColor;
        }
        else {
            texPhoto.color = lockColor;
        }
            
        labelGameCharacterName.text = accountGameCharacter.CharacterName;
    }
    
    void LoadImage(UnityEngine.Object _obj) {
        Texture character_image = (Texture)_obj;
        
        texPhoto.gameObject.SetActive(true);
        
        // A new material per loaded image; LoadImageAlpha later writes into this same material.
        Material mtrlAlpha = new Material(Shader.Find("ETC+Alpha/Unlit/Transparent Colored (R) 1"));
        mtrlAlpha.SetTexture("_MainTex", character_image);
        texPhoto.material = mtrlAlpha;
        
        int? nCharacterID = MonoSingleton<XtsDataManager>.Instance.GetCharacterId(character_image.name);
        
        // Offsets and size apply only when the image name maps to a character id; otherwise the
        // widget keeps its current layout.
        if (nCharacterID != null) {
            int offset_x, offset_y, resize_x, resize_y;
            MonoSingleton<XtsDataManager>.Instance.GetCharacterArtData(nCharacterID.Value, out offset_x, out offset_y, out resize_x, out resize_y);
            texPhoto.transform.localPosition = new Vector3(offset_x, offset_y, 0f);
            texPhoto.width = resize_x;
            texPhoto.height = resize_y;
        }
    }

    void LoadImageAlpha(UnityEngine.Object _obj) {
        Texture texture = (Texture)_obj;
        texPhoto.material.SetTexture("_AlphaTex", texture);
    }

    void OnChange01(float value01) {
        float reverseValue01 = 1f - value01;
        
        // Nonzero whenever value01 is below 1, which lifts the portrait one depth above its
        // starting depth.
        if (reverseValue01 > 0f) {
            texPhoto.depth = m_startDepth + 1;
        }
        else {
            texPhoto.depth = m_startDepth;
        }
    }
}
