/*
 * In Awake, creates poolCount copies of a template under this transform; they start inactive
 * because the template is deactivated first. The getters hand them out by long-note side, using
 * the enum value as the list index.
 */
using UnityEngine;
using System.Collections.Generic;

public class LongNoteObjectPool : MonoBehaviourObject {
	public GameObject originalObject;
	public int poolCount = 100;
	
	private List<GameObject> m_listNoteObject = new List<GameObject>();
	private List<CoolbombObject> m_qNoteCoolObject = new List<CoolbombObject>();

	void Awake() {
		originalObject.SetActive(false);

		for(int i = 0; i < poolCount; i++) {
			GameObject g = (GameObject)Object.Instantiate(originalObject);
			m_listNoteObject.Add(g);
			// Keeps a parallel list of each copy's CoolbombObject, so both getters share one
			// index; an entry is null if the template lacks that component.
			m_qNoteCoolObject.Add( g.GetComponent<CoolbombObject>() );
			
			Utility.SetParentSaveChildLocalTranform(_transform, g.transform);
		}
	}
	
	public GameObject GetObject( CommonDefine.LongNonteSide index ) {
		return m_listNoteObject[(int)index];
	}
	
	public CoolbombObject GetCoolObject(CommonDefine.LongNonteSide index ) {
		return m_qNoteCoolObject[(int)index];
	}
}
