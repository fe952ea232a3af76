/*
 * Makes this object's rigidbody kinematic when a BeCatch event is dispatched, which stops physics
 * from moving it.
 */
using UnityEngine;
using MiniFramework;

public class Door : MonoBehaviour
{
    void Start ()
    {
        Singleton<EventManager>.Instance.Regist("BeCatch", SetStatic);
	}
    private void SetStatic(object[] data)
    {
        GetComponent<Rigidbody>().isKinematic = true;
    }
    private void OnDisable()
    {
        Singleton<EventManager>.Instance.UnRegist("BeCatch", SetStatic);
    }
}
