/*
 * Keeps a UITable filled with number copies of a template element, named element00, element01 and
 * so on, and repositions the table after each change. refresh first handles a missing template or
 * a zero count by destroying the copies. It then rebuilds the list when the template has changed,
 * and finally adds or removes copies to match number. A template that is already a child of this
 * object serves as the first entry itself, while any other template is cloned. refresh runs on
 * Awake when asked, and every frame in the editor while not playing; mUpdate forces a full
 * rebuild.
 */
using System.Collections.Generic;

using UnityEngine;

[RequireComponent(typeof(UITable))]
[ExecuteInEditMode]
public class DynamicTable : MonoBehaviour
{
	private const string NAME_PREFIX = "element";
	public GameObject element = null;
	public bool refreshOnAwake = false;
	public int number = 1;

	[HideInInspector]
	public List<GameObject> elementsList = new List<GameObject>();

	private UITable uiTable = null;
	/// <summary>
	/// When false, elementsList[0] is the template itself, so the clearing loops start at 1 to keep
	/// it.
	/// </summary>
	private bool isPrefab = false;
	private GameObject firstElement;
	
	private void Awake()
	{
		if (this.refreshOnAwake)
		{
			this.refresh();
		}
	}
	
	void Update () {
		if (!Application.isPlaying) {
			refresh ();
		}
	}

	public void refresh ()
	{
		this.uiTable = this.uiTable ?? this.gameObject.GetComponent<UITable>();
		

		
		if(this.element == null || this.number == 0)
		{
			if(elementsList.Count > 0)
			{
				for (int i = (this.isPrefab ? 0 : 1); i < elementsList.Count; i++)
				{
					DestroyImmediate(elementsList[i]);
				}
				this.elementsList = new List<GameObject>();
				if(this.uiTable != null) {
					this.uiTable.Reposition ();
				}
			}
			
			this.firstElement = null;
			return;
		}
		
		// A template that differs from firstElement counts as newly assigned, so the old copies
		// are destroyed and the list restarts.
		if(this.firstElement != this.element)
		{
			this.firstElement = this.element;
			
			for (int i = (this.isPrefab ? 0 : 1); i < elementsList.Count; i++)
			{
				DestroyImmediate(elementsList[i]);
			}
			this.elementsList = new List<GameObject>();
			
			this.isPrefab = false;
			
			if(this.element.transform.parent != this.transform)
			{
				this.isPrefab = true;
				GameObject g = NGUITools.AddChild(this.gameObject, this.element);
				g.name = NAME_PREFIX + "00";
				this.elementsList.Add(g);
			}
			else
			{
				this.element.name = NAME_PREFIX + "00";
				this.elementsList.Add(this.element);
			}
			if(this.uiTable != null) {
				this.uiTable.Reposition ();
			}
		}
		
		if(this.elementsList.Count < this.number)
		{
			
			for (int i = this.elementsList.Count; i < this.number; i++)
			{
				GameObject g = NGUITools.AddChild(this.gameObject, this.element);
				// ToString("00") pads the index to two digits, so 3 gives element03 and 12 gives
				// element12.
				g.name = NAME_PREFIX + i.ToString("00");
				this.elementsList.Add(g);
			}
			if(this.uiTable != null) {
				this.uiTable.Reposition ();
			}
		}
		else if(this.elementsList.Count > this.number)
		{
			// With 5 entries and number 3, entries 3 and 4 are destroyed and then cut from the
			// list.
			for(int i = this.number; i < this.elementsList.Count; i++)
			{
				DestroyImmediate(elementsList[i]);
			}
			
			this.elementsList.RemoveRange(this.number, this.elementsList.Count - this.number);
			if(this.uiTable != null) {
				this.uiTable.Reposition ();
			}
		}
		
	}

	
	[ContextMenu("Update")]
	public void mUpdate(){
				if(this.elementsList.Count > 0)
		{
			for (int i = (this.isPrefab ? 0 : 1); i < elementsList.Count; i++)
			{
				DestroyImmediate(elementsList[i]);
			}
			this.elementsList = new List<GameObject>();
			if(this.uiTable != null) {
				this.uiTable.Reposition ();
			}
		}
		
		this.firstElement = null;
		refresh();
	}
	
	public List<T> getChildrenList<T>() where T : UnityEngine.Component
	{
		this.uiTable = this.uiTable ?? this.gameObject.GetComponent<UITable>();
		
		List<T> list = new List<T>();

		// Each child of the table adds one entry, so a child without a T component adds null.
		List<Transform> childList = this.uiTable.GetChildList();
		foreach(Transform itm in childList){
			list.Add(itm.GetComponent<T>());
		}
		
		return list;
	}
}
