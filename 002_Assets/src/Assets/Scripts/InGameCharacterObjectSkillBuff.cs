/*
 * Mirrors the active skill buffs into a fixed row of icon slots. AddBuff and RemoveBuff change an
 * ordered list and then redraw. The earliest buffs fill the slots from the start, and unused slots
 * are hidden. Buffs beyond the slot count show only after earlier ones are removed.
 */
#region

using System.Collections.Generic;
using UnityEngine;

#endregion

public class InGameCharacterObjectSkillBuff : MonoBehaviour
{
    public tk2dSpriteFromTexture[] textures;

    private readonly LinkedList<AccountGameCharacterSkill> m_listSkill = new LinkedList<AccountGameCharacterSkill>();

    private void Awake()
    {
        UpdateSkillBuff();
    }

    public void AddBuff(AccountGameCharacterSkill skill)
    {
        m_listSkill.AddLast(skill);
        UpdateSkillBuff();
    }

    public void RemoveBuff(AccountGameCharacterSkill skill)
    {
        // LinkedList.Remove drops only the first matching entry, so a skill added twice needs two
        // removals.
        m_listSkill.Remove(skill);
        UpdateSkillBuff();
    }

    private void UpdateSkillBuff()
    {
        int numSkill = textures.Length;
        LinkedListNode<AccountGameCharacterSkill> node = m_listSkill.First;
        for (int i = 0; i < numSkill; i++)
        {
            if (node == null)
            {
                textures[i].gameObject.SetActive(false);
            }
            else
            {
                textures[i].gameObject.SetActive(true);
                textures[i].texture = MonoSingleton<ResourceManager>.Instance.GetSkillIconDirect(node.Value.Skill.SkillIcon);
                node = node.Next;
            }
        }
    }
}
