/*
 * Runs a weapon selection screen in which the weapon array shows one model at a time, chosen by
 * the index current. Awake fixes prices and display names and picks the starting index from the
 * "mode" preference. Update redraws price, name, stat sliders and the buy/play buttons from
 * current every frame. Ownership is stored as PlayerPrefs keys "currentWeapon" plus an index. The
 * bare key "currentWeapon" holds the index chosen by Play, and Play also decides which scene to
 * load from the "mode" and "scene" preferences. Indices 0 to 8 count as modern weapons and indices
 * above 8 as ancient.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class WeaponSwitch : MonoBehaviour {
    /// <summary>
    /// Every parallel array (prices, gameObjectNames and the four stat arrays) must have at least
    /// weapon.Length entries, because Update indexes them with current.
    /// </summary>
    public GameObject[] weapon;

    public int current;
    /// <summary>
    /// Set to 9 in Awake: the first ancient index and the start position in ancient mode.
    /// </summary>
    public int ancientCurrent;
    /// <summary>
    /// Stays zero until Start copies weapon.Length into it; the wrap-around in nextVehicle and
    /// preVehicle depends on that.
    /// </summary>
    private int total;
    public Slider damageSlider;
    public float[] damagesValues;
    public Slider rangeSlider;
    public float[] rangeValues;
    public Slider powerSlider;
    public float[] powerValues;
    public Slider ammoSlider;
    public float[] ammoValues;

    public Text Name;
    public GameObject nextBtn;
    public GameObject preBtn;
    public GameObject playButton;
    public GameObject lockButton;
    public int[] prices;
    public Text priceText;
    public Text ancientModeText;
    public string[] gameObjectNames;
    public Text nameText;
    public GameObject NotEnough;
    public GameObject buy;
    public GameObject Unloced;
    public GameObject onlyAncientMode;
    public GameObject loadingSplash;
    public GameObject chekConnection;

    private void Awake() {
        ResetPrice();
        Debug.Log("WeaponSwitch------------------------------" + gameObject.name);
        WFSDKMgr.Instance.GetAllchild(transform);
        gameObject.AddComponent<DealWeaponSwitch>();
        ReSetGunName();
        ancientCurrent = 9;
        // In ancient mode Awake returns here, so InitSaveTempButton is not called and
        // ChinesLoadSplash is not added. A mode other than the three strings checked leaves
        // current at its Inspector value.
        if (PlayerPrefs.GetString("mode") == "ancient") {
            current = ancientCurrent;
            return;

        } else if (PlayerPrefs.GetString("mode") == "modern"|| PlayerPrefs.GetString("mode") == "notModern") {
            current = 0;


        }
        Debug.Log("WeaponSwitch--------------------555----------" + gameObject.name);
        InitSaveTempButton();
        loadingSplash.AddComponent<ChinesLoadSplash>();
    }
    // Start is called before the first frame update
    void Start() {
        // Resets the time scale to 1 in case an earlier scene left the game paused or slowed.
        Time.timeScale = 1;
        ancientModeText.gameObject.SetActive(false);
        onlyAncientMode.gameObject.SetActive(false);
        total = weapon.Length;
        StartCoroutine(Switch(current));
        // On a first run, before Play has ever written "currentWeapon", weapons 0 and 9 are
        // granted by setting their ownership keys.
        if (!PlayerPrefs.HasKey("currentWeapon")) {
            PlayerPrefs.SetInt("currentWeapon0", 1);
            PlayerPrefs.SetInt("currentWeapon" + ancientCurrent.ToString(), 1);
        }
        Debug.Log(PlayerPrefs.GetInt("currentWeapon"));
        SetUnlockTypeState();
        SetUnlockTypeState();
    }

    // Update is called once per frame
    void Update() {
        priceText.text = prices[current].ToString();
        nameText.text = gameObjectNames[current];
        SwitchProps();
        // A weapon counts as owned when its key exists at all, whatever value is stored.
        if (PlayerPrefs.HasKey("currentWeapon" + current.ToString())) {
            buy.gameObject.SetActive(false);
            playButton.gameObject.SetActive(true);
            lockButton.gameObject.SetActive(false);
            Unloced.gameObject.SetActive(true);
        } else {
            buy.gameObject.SetActive(true);
            playButton.gameObject.SetActive(false);
            lockButton.gameObject.SetActive(true);
            Unloced.gameObject.SetActive(false);
        }
        // An index above 8 marks an ancient weapon: with 13 weapons, indices 9 to 12.
        if (current > 8) {
            ancientModeText.gameObject.SetActive(true);
            if (playButton.activeSelf) {
                Debug.Log("ancient");

            }
        } else {
            ancientModeText.gameObject.SetActive(false);
        }
    }
    public void nextVehicle() {
        // The Exit trigger goes to the outgoing model before the index changes; Switch waits 0.45
        // s before hiding it.
        weapon[current].gameObject.GetComponent<Animator>().SetTrigger("Exit");
        nameText.gameObject.GetComponent<Animation>().Play("objName");
        ancientModeText.text = "古代兵器";
        // Wraps forward: with total 13, current 12 becomes 0.
        if (current < total - 1) {
            current += 1;
            StartCoroutine(Switch(current));
        } else {
            current = 0;
            StartCoroutine(Switch(current));
        }
    }
    public void preVehicle() {
        weapon[current].gameObject.GetComponent<Animator>().SetTrigger("Exit");
        nameText.gameObject.GetComponent<Animation>().Play("objName");
        ancientModeText.text = "古代兵器";
        // Wraps backward: with total 13, current 0 becomes 12.
        if (current > 0) {
            current -= 1;
            StartCoroutine(Switch(current));
        } else {
            current = total - 1;
            StartCoroutine(Switch(current));
        }
    }
    public void back() {
        loadingSplash.gameObject.SetActive(true);
        ChineseFlash();
        SceneManager.LoadSceneAsync("MainMenu");
    }

    IEnumerator Switch(int index) {
        // Every weapon except the one at index is deactivated after the delay, so exactly one
        // model stays visible.
        yield return new WaitForSeconds(0.45f);
        for (int i = 0; i < total; i++) {
            if (i == index) {
                weapon[i].gameObject.SetActive(true);
            } else {
                weapon[i].gameObject.SetActive(false);
            }
        }
    }
    private void SwitchProps() {
        damageSlider.value = damagesValues[current];
        rangeSlider.value = rangeValues[current];
        powerSlider.value = powerValues[current];
        ammoSlider.value = ammoValues[current];
    }

    public void MoreGames() {

    }
    public void Rateus() {

    }
    public void Play() {
        // The selected index is saved before any checks, so it is stored even when no scene loads.
        PlayerPrefs.SetInt("currentWeapon", current);
        // An ancient weapon loads a scene only in ancient mode, and a Jungle load skips ShowAd.
        if (current > 8 && PlayerPrefs.GetString("mode") == "ancient") {
            if (PlayerPrefs.GetString("scene") == "Desert") {
                ShowAd();
                SceneManager.LoadSceneAsync("Desert");
            } else if (PlayerPrefs.GetString("scene") == "Jungle") {
                SceneManager.LoadSceneAsync("Jungle");
            } else if (PlayerPrefs.GetString("scene") == "Mountain") {
                ShowAd();
                SceneManager.LoadSceneAsync("Mountain");
            }
            loadingSplash.gameObject.SetActive(true);
            ChineseFlash();
        } else if (current <= 8) {
            // A modern weapon loads a scene only in "modernNight" or "modernDay" mode.
            if (PlayerPrefs.GetString("mode") == "modernNight" || PlayerPrefs.GetString("mode") == "modernDay") {
                if (PlayerPrefs.GetString("scene") == "Desert") {
                    ShowAd();
                    SceneManager.LoadSceneAsync("Desert");
                } else if (PlayerPrefs.GetString("scene") == "Jungle") {
                    ShowAd();
                    SceneManager.LoadSceneAsync("Jungle");
                } else if (PlayerPrefs.GetString("scene") == "Mountain") {
                    ShowAd();
                    SceneManager.LoadSceneAsync("Mountain");
                }
                loadingSplash.gameObject.SetActive(true);
                ChineseFlash();
            }
        }
        // A weapon whose era differs from the mode opens onlyAncientMode instead. For example,
        // index 10 in "modernDay" loads nothing and shows the panel.
        if (current > 8) {
            if (PlayerPrefs.GetString("mode") == "modernNight" || PlayerPrefs.GetString("mode") == "modernDay") {
                onlyAncientMode.gameObject.SetActive(true);
            }
        }
        if (current <= 8 && PlayerPrefs.GetString("mode") == "ancient") {
            onlyAncientMode.gameObject.SetActive(true);
        }
    }
    public void BuyObject() {
        // Ownership is written before the price is deducted. For example, a score of 5000 buying
        // the 4000 weapon leaves 1000; a lower score only shows a toast.
        if (ScoreManager.Instance.score >= prices[current]) {
            NotEnough.gameObject.SetActive(false);
            PlayerPrefs.SetInt("currentWeapon" + current.ToString(), 1);
            ScoreManager.Instance.score = ScoreManager.Instance.score - prices[current];
            GameServicesManager.Instance.UnlockAchievement();
        } else {
            WFSDKMgr.Instance.ShowToast("金币不足！");
        }
    }
    public void ShowAd() {
    }

    public void ShowRewardedAd() {
    }

    public void ReSetGunName() {
        ancientModeText.text = "古代兵器";
        // Names are overwritten by index for 0 to 12; entries past 12 keep their Inspector values.
        for (int i = 0; i < gameObjectNames.Length; i++) {
            if (i == 0) {
                gameObjectNames[i] = "冲锋枪";
            } else if (i == 1) {
                gameObjectNames[i] = "突击步枪";
            } else if (i == 2) {
                gameObjectNames[i] = "精英步枪";
            } else if (i == 3) {
                gameObjectNames[i] = "M4卡宾";
            } else if (i == 4) {
                gameObjectNames[i] = "基利波";
            } else if (i == 5) {
                gameObjectNames[i] = "散弹枪";
            } else if (i == 6) {
                gameObjectNames[i] = "狙击枪";
            } else if (i == 7) {
                gameObjectNames[i] = "狙击步枪";
            } else if (i == 8) {
                gameObjectNames[i] = "手雷";
            } else if (i == 9) {
                gameObjectNames[i] = "弓";
            } else if (i == 10) {
                gameObjectNames[i] = "长刀";
            } else if (i == 11) {
                gameObjectNames[i] = "小刀";
            } else if (i == 12) {
                gameObjectNames[i] = "护盾";
            }
        }
    }
    public void SetUnlockTypeState() {
        GameObject canvas = GameObject.Find("Canvas");
        if (canvas) {
            Debug.Log("SetUnlockTypeState--------------");
            // The path is relative to the object named "Canvas"; if the path is missing, the
            // matching button is left unchanged.
            Transform buyBtnText = canvas.transform.Find("Garage/BuyThisVehicle/Buy/Text");
            if (buyBtnText) {
                Debug.Log("111---");
                // Clones nameText as a new button label, so nameText must carry a Text component.
                GameObject go = GameObject.Instantiate(nameText.gameObject);
                go.gameObject.transform.SetParent(buyBtnText.transform.parent);
                go.transform.localPosition = buyBtnText.gameObject.transform.localPosition;
                go.transform.localScale = Vector3.one;
                go.gameObject.SetActive(true);
                go.gameObject.GetComponent<Text>().text = "购买";
                go.transform.SetAsLastSibling();
                // The original label is moved far off-screen instead of being deactivated.
                buyBtnText.transform.localPosition = new Vector3(10000, 10000, 0);
            }
            Transform playBtnText = canvas.transform.Find("Garage/UnlockedPanel/Play/Text");
            if (playBtnText) {
                Debug.Log("222---");
                GameObject go1 = GameObject.Instantiate(nameText.gameObject);
                go1.gameObject.transform.SetParent(playBtnText.transform.parent);
                go1.transform.localPosition = Vector3.zero;
                go1.transform.localScale = Vector3.one;
                go1.gameObject.SetActive(true);
                go1.gameObject.GetComponent<Text>().text = "开始";
                go1.transform.SetAsLastSibling();
                playBtnText.transform.localPosition = new Vector3(10000, 10000, 0);
            }
        }
    }
    public void InitSaveTempButton() {
    }

    public void ChineseFlash() {
        // Only a direct child named "Text" is relabelled; without it, the splash keeps its
        // existing text.
        Transform loadingText = loadingSplash.transform.Find("Text");
        if (loadingText) {
            loadingText.gameObject.GetComponent<Text>().text = "加载场景中...";
        }
    }
    public void ResetPrice() {

        // Prices are fixed for indices 0 to 8 and 10; indices 9, 11 and 12 keep their Inspector
        // values.
        for (int i = 0; i < prices.Length; i++) {
            if (i == 0) {
                prices[i] = 2000;
            } else if (i == 1) {
                prices[i] = 4000;
            } else if (i == 2) {
                prices[i] = 7000;
            } else if (i == 3) {
                prices[i] = 10000;
            } else if (i == 4) {
                prices[i] = 10000;
            } else if (i == 5) {
                prices[i] = 10000;
            } else if (i == 6) {
                prices[i] = 10000;
            } else if (i == 7) {
                prices[i] = 15000;
            } else if (i == 8) {
                prices[i] = 12000;
            } else if (i == 10) {
                prices[i] = 5000;
            }
        }
    }
}
