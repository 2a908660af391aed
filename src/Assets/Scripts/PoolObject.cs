using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Unity cannot attach an open generic type, so this can only be used through a closed subclass.
/// </summary>
public class PoolObject<T> : MonoBehaviour {
	private List<T> lobj = new List<T>();
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PoolInstantiate(T obj){
		foreach (T item in lobj) {
		}
	}

	public void PoolDestroy(){
	}
}
