/*
 * Hands this store panel's transform to WFSDKMgr.GetAllchild on wake, after logging the object's
 * name.
 */
using UnityEngine;

/// <summary>
/// 处理storePanel
/// </summary>
public class DealStorePanel : MonoBehaviour
{
    public void Awake()
    {
        Debug.Log("DealStorePanel-------------" + gameObject.name);
        WFSDKMgr.Instance.GetAllchild(this.transform);
    }

    public DealStorePanel()
    {
    }
}
