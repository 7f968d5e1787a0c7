/*
 * Offers a money reward in a panel: opening it reads the amount, and after an ad that amount goes
 * to GameController and the panel hides.
 */
using UnityEngine;

public class NoMoneyWindow : MonoBehaviour {

    static NoMoneyWindow _instance;

    public static NoMoneyWindow Instance {
        get {
            // Looks up the scene instance on first access, and again after it is destroyed, since
            // Unity then compares it equal to null.
            if (_instance == null) {
                _instance = FindObjectOfType<NoMoneyWindow>();
            }
            return _instance;
        }

    }

    public bool opened;
    public int priceValue;

    [UnityEngine.Header("References")]
    public GameObject panel;
    public UnityEngine.UI.Text priceText;

    public void AfterWatchADS()
    {
        GameController.Instance.GimmeMoney(priceValue);

        CloseWindow();
    }

    public void OpenWindow()
    {
        opened = true;
        panel.SetActive(true); 
        if (GetComponent<Animation>())
            GetComponent<Animation>().Play();

        // The cast truncates any fraction; AfterWatchADS pays this stored value, so OpenWindow
        // must run before it.
        priceValue = (int)GBNHZinit.GetDelayBetweenLastAd("reward1");
        priceText.text = priceValue.ToString();
    }

    public void CloseWindow()
    {
        opened = false;
        panel.SetActive(false);
    }
}
