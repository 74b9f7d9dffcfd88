/*
 * Pools scene objects loaded from Resources under one root transform, kind. Prefabs are loaded
 * once from path plus name and cached, and branches are empty holder objects created on demand
 * under kind and cached by name. The AddMember overloads first try to reactivate an inactive child
 * of the target parent, and instantiate a new copy only when none is found. ClearBranchs
 * deactivates every child of every branch so that later calls can reuse them. Init or the loading
 * constructor must set kind and path before any member is added.
 */
using UnityEngine;
using System.Collections.Generic;

public class MemberManager
{
	/// <summary>
	/// Root under which branches and directly added members are placed.
	/// </summary>
	public Transform kind;
	/// <summary>
	/// Resources prefix joined straight to member names, so path "Prefabs/" with name "coin" loads
	/// "Prefabs/coin".
	/// </summary>
	string path;

	/// <summary>
	/// Maps byte keys to member names; filled by the four-argument Init and read by the byte-keyed
	/// AddMember overload.
	/// </summary>
	Dictionary<byte,string> memberNames = new Dictionary<byte, string> ();
	Dictionary<string,GameObject> memberPrefabs = new Dictionary<string, GameObject> ();
	public Dictionary<string,Transform> branchs = new Dictionary<string, Transform> ();
	/// <summary>
	/// Shared out target for name lookups, overwritten by every byte-keyed AddMember call.
	/// </summary>
	string tempName = string.Empty;

	public MemberManager()
	{
	}
	/// <summary>
	/// Instantiates the kind root from the prefab at kindPath and renames it kindName; member
	/// prefabs are later loaded from memberPath.
	/// </summary>
	public MemberManager(string kindName,string kindPath,string memberPath)//铺
	{
		kind = (Object.Instantiate (Resources.Load (kindPath)) as GameObject).transform;
		kind.name = kindName;
		path = memberPath;
	}

	public void Init(Transform kind,string path)
	{
		this.kind = kind;
		this.path = path;
	}
	public void Init(Transform kind,string path,byte[] memberKeys,string[] memberNames)
	{
		this.kind = kind;
		this.path = path;
		// Pairs keys and names only up to the shorter array, so 3 keys and 2 names add 2 entries;
		// a key already present makes Dictionary.Add throw.
		for(int i=0,count=Mathf.Min(memberKeys.Length,memberNames.Length);i<count;i++)//加载成员名字
			this.memberNames.Add(memberKeys[i],memberNames[i]);
	}


	/// <summary>
	/// Places the member at the prefab's own stored position and rotation.
	/// </summary>
	public GameObject AddMember(string name)
	{
		GameObject source = GetMemberPrefabs(name);
		return AddMember (name,source.transform.position,source.transform.rotation);
	}
	public GameObject AddMember(string name,Vector3 position,Quaternion rotation)
	{
		// Reuses an inactive direct child of kind with the same name before instantiating a new
		// copy.
		GameObject obj = ShowMember (name, kind);
		if (!obj) {
			GameObject source = GetMemberPrefabs (name);
			obj = CreateMember (source, kind, position, rotation);
		} else {
			obj.transform.position = position;
			obj.transform.rotation = rotation;
		}
		return obj;
	}
	public T AddMember<T>(string name) where T : Component
	{
		GameObject source;
		// Uses the same cache as GetMemberPrefabs, but always instantiates and keeps Unity's
		// default clone name, so ShowMember's name match will not find this object later.
		if (!memberPrefabs.TryGetValue (name, out source)) {
			source = Resources.Load (path + name) as GameObject;
			memberPrefabs.Add(name,source);
		}
		GameObject obj = Object.Instantiate (source) as GameObject;
		obj.transform.parent = kind;
		return obj.GetComponent<T> ();
	}
	public void AddMember(byte memberKey,Transform branchKey)
	{

	}

	public GameObject AddMember(string name,string branchName,Vector3 position,Quaternion rotation)
	{
		Transform branch = GetBranch (branchName);
		return AddMember (name, branch, position, rotation);
	}
	public GameObject AddMember(byte nameKey,string branchName,Vector3 position,Quaternion rotation)
	{
		// TryGetValue sets tempName to null when the key is missing, so an unknown key returns
		// null instead of creating anything.
		memberNames.TryGetValue (nameKey, out tempName);
		if (tempName == null)//找不到成员名字
			return null;

		Transform branch = GetBranch (branchName);
		return AddMember (tempName, branch, position, rotation);
	}
	public GameObject AddMember(string name,Transform branch,Vector3 position,Quaternion rotation)
	{
		// Reuses the first inactive child of the branch whatever its name and only moves it; name
		// is used only when a new copy must be made.
		GameObject obj = ShowMember (branch);
		if (!obj) {
			GameObject source = GetMemberPrefabs(name);
			obj = CreateMember (source, branch, position, rotation);
		} else {
			obj.transform.position = position;
			obj.transform.rotation = rotation;
		}
		return obj;
	}
	public GameObject AddMember(string name,string branchName,Vector3 position)
	{
		Transform branch = GetBranch (branchName);
		// Unlike the other branch overload, reuse matches by name, and a reused object keeps its
		// current rotation.
		GameObject obj = ShowMember (name, branch);
		if (!obj) {
			GameObject source = GetMemberPrefabs (name);
			obj = CreateMember (source, branch, position, source.transform.rotation);
		} else {
			obj.transform.position = position;
		}
		return obj;
	}
	
	public GameObject AddMember(string name,Vector3 position,Quaternion rotation,Transform father)
	{
		// Always instantiates a fresh copy under father, with no pooling.
		GameObject source = GetMemberPrefabs (name);
		return CreateMember (source, father, position, rotation);
	}

	public GameObject ShowMember(Transform branch)
	{
		// Only direct children are checked; the found object and all its descendants are
		// reactivated together.
		foreach (Transform trans in branch) {
			if(!trans.gameObject.active)
			{
				trans.gameObject.SetActiveRecursively(true);
				return trans.gameObject;
			}
		}
		return null;
	}
	public GameObject ShowMember(string name,Transform branch)
	{
		foreach (Transform trans in branch) {
			if(!trans.gameObject.active && trans.name == name)
			{
				trans.gameObject.SetActiveRecursively(true);
				return trans.gameObject;
			}
		}
		return null;
	}
	/// <summary>
	/// Deactivates every active child of every cached branch, returning them to the pool without
	/// destroying them; the branches themselves remain.
	/// </summary>
	public void ClearBranchs()
	{
		Transform trans;
		foreach (Transform branch in branchs.Values) {
			for(int i=0;i<branch.childCount;i++)
			{
				trans = branch.GetChild(i);
				if(trans.gameObject.active)
					trans.gameObject.SetActiveRecursively(false);
			}
		}
	}
	GameObject GetMemberPrefabs(string name)
	{
		GameObject source;
		// Loads each prefab from Resources once and caches it by name, so repeated adds reuse the
		// loaded asset.
		if (!memberPrefabs.TryGetValue (name, out source)) {
			source = Resources.Load (path + name) as GameObject;
			memberPrefabs.Add(name,source);
		}
		return source;
	}

	Transform GetBranch(string name)
	{
		Transform trans;
		// Creates a missing branch by instantiating the pathgo/path prefab under kind and naming
		// it, so each name maps to one holder object.
		if (!branchs.TryGetValue (name, out trans)) {
			trans = (Object.Instantiate (Resources.Load ("pathgo/path")) as GameObject).transform;
			trans.parent = kind;
			trans.name = name;
			branchs.Add(name,trans);
		}
		return trans;
	}

	GameObject CreateMember(GameObject source,Transform father)
	{
		return CreateMember (source, father, source.transform.position, source.transform.rotation);
	}
	GameObject CreateMember(GameObject source,Transform father,Vector3 position,Quaternion rotation)
	{
		GameObject newObj = Object.Instantiate (source, position, rotation) as GameObject;
		newObj.transform.parent = father;
		// Drops the clone suffix Instantiate adds, so ShowMember can later match this object by
		// its prefab name.
		newObj.name = source.name;
		return newObj;
	}
	GameObject CreateMember(Object source,Transform father,Vector3 position,Quaternion rotation)
	{
		GameObject newObj = Object.Instantiate (source, position, rotation) as GameObject;
		newObj.transform.parent = father;
		return newObj;
	}
}
