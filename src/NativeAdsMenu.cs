using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every handler here has an empty body, so UI buttons bound to it do nothing.
/// </summary>
public class NativeAdsMenu : MonoBehaviour {
    // Start is called before the first frame update
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }


    public void SmallRightBannerOn() {
    }

    public void ShowLArge() {
    }

    public void OffLarge() {
    }

    public void RemoveBanners() {
    }
}
