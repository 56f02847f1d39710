/*
 * Localizes a level-select window when it wakes and counts how often the window is shown, for the
 * ad manager. Awake runs Dealstate once. Dealstate sets the header and back-button labels, then
 * visits level entries 2 through the child count of Panel/Scroll/Contents, relabels each entry's
 * lock badge and hides the lock object. OnEnable runs on every activation: it increments
 * WFSDKMgr's shared EnterLevel counter and passes the new value on.
 */
using UnityEngine;
using UnityEngine.UI;

//这是一个挂载在Level SelectWindow的脚本 用于更改字体和锁的数据类型
public class DealGameDayMode : MonoBehaviour
{
    public DealGameDayMode()
    {
    }

    public void Awake()
    {
        Debug.Log("DealGameDayMode---------------");
        Dealstate();
    }

    public void Dealstate()
    {

        transform.Find("Panel/Image (1)/Text").gameObject.GetComponent<Text>().text = "解锁所有关卡";
        transform.Find("Panel/Back/Text").gameObject.GetComponent<Text>().text = "返回";
        //获取所有关卡内容对象
        var level = transform.Find("Panel/Scroll/Contents");
        //添加显示
        var count = level.childCount;
        //遍历children
        for (int i = 1; i <= count; i++)
        {

            // Entry 1 is skipped. The other entries are found by a name equal to their index, so
            // the children must be named "2" up to childCount.
            if (i > 1)
            {
                var gameobjet = level.Find(i.ToString());
                if (i == 2)
                {
                    var lock1 = gameobjet.Find("Lock" + i + "/Image/Text");
                    if (lock1)
                    {
                        lock1.gameObject.GetComponent<Text>().text = "奖励";
                    }
                    var lock2 = gameobjet.Find("Lock" + i + "/Image/Text (1)");
                    if (lock2)
                    {
                        lock2.gameObject.GetComponent<Text>().text = "150金币";
                    }
                }
                else
                {
                    // From entry 3 on, the image name carries a suffix two below the index, so
                    // entry 5 reads "Lock5/Image (3)/Text".
                    var lock1 = gameobjet.Find("Lock" + i + "/Image (" + (i - 2) + ")/Text");

                    if (lock1)
                    {
                        lock1.gameObject.GetComponent<Text>().text = "奖励";
                    }


                    var lock2 = gameobjet.Find("Lock" + i + "/Image (" + (i - 2) + ")/Text (1)");
                    if (lock2)
                    {
                        lock2.gameObject.GetComponent<Text>().text = "150金币";
                    }
                }

                // Hiding Lock{i} makes the entry look unlocked. Unlike the label lookups, this one
                // requires the node to exist.
                gameobjet.Find("Lock" + i).gameObject.SetActive(false);
            }

        }
    }

    public void OnEnable()
    {
        // The counter is incremented before the call, so the value passed includes this
        // activation.
        WFSDKMgr.Instance.EnterLevel++;
        WFSDKMgr.Instance.ShowNoRewardGG(2, 13, WFSDKMgr.Instance.EnterLevel);
    }
}
