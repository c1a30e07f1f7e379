/*
 * Pauses the game for a guide step: Start saves the current time scale, sets it to zero and types
 * out the label, and once writeOver has run, Next restores the saved scale, re-enables guide plane
 * movement and destroys the parent object.
 */
using UnityEngine;

public class Guide2 : MonoBehaviour
{
    public UILabel label;
    public GameObject next;
    bool isStart;
    float timeTemp;

    public GameObject click1;
    // Use this for initialization
    void Start()
    {
        timeTemp = Time.timeScale;
        Time.timeScale = 0;
        next.SetActive(false);
        UIManager.isGuidePlaneMove = false;

        label.text = "把飞机移到红色建筑物上方缓冲2秒，即可投掷炸弹摧毁敌方建筑物。还可以得到大量的金币奖励哦！";

        label.gameObject.AddComponent<TypewriterEffect>();
        label.supportEncoding = true;
    }

    void Next(string name)
    {
        // Calls made before writeOver has set isStart are ignored.
        if (isStart)
        {
            UIManager.isGuidePlaneMove = true;
            Time.timeScale = timeTemp;
            Destroy(transform.parent.gameObject);
        }
    }
    void writeOver()
    {
        isStart = true;
        next.SetActive(true);
        print("11111");
    }
    // Update is called once per frame
    void Update()
    {

    }

}
