/*
 * Drives a horizontal level-select strip through a Scrollbar and snaps it to evenly spaced stops,
 * one per element in yuansu. Start derives the stop spacing from the element count. Releasing the
 * pointer picks the nearest stop and Update eases the bar there with SmoothDamp, while a press
 * cancels that easing. Every frame, elements near the screen centre are enlarged, and only
 * unlocked ones in the middle half of the screen keep a clickable Button. KshiGuankaPos jumps
 * straight to the stop for the stored unlock count.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UI2TollgateChange : MonoBehaviour
{
    public static UI2TollgateChange instence;
    public Scrollbar m_Scrollbar;
    public ScrollRect m_ScrollRect;

    private float mTargetValue;      // 目标值
    private bool mNeedMove;              // 是否需要移动ScrollBar的值
    private const float MOVE_SPEED = 1;  // 移动速度
    private const float SMOOTH_TIME = 0.1f; // 缓冲系数
    private float mMoveSpeed;

    public GameObject[] yuansu;      // 元素数组
    private float sceenWidth;
    private float sceenGao;
    float pingmuzhongjhian;   //屏幕中间值
    private float weizhi1;    //结束临界值
    float dengfenshu;   //均分值

    void Start()
    {
        instence = this;
        sceenWidth = Screen.width;
        sceenGao = Screen.height;
        pingmuzhongjhian = sceenWidth / 2;
        mTargetValue = 0;
        // With 5 elements the stops are 0, 0.25, 0.5, 0.75 and 1, and weizhi1 is 0.125, the
        // halfway line between the first two stops.
        weizhi1 = 1.0f / (yuansu.Length - 1) / 2;  //均分的一半
        dengfenshu = 1.0f / (yuansu.Length - 1);
    }

    public void KshiGuankaPos()
    {
        if (PlayerPrefs.GetInt("unloack") >= 1)
        {
           // With 5 elements and an unlock count of 2, the bar jumps to 0.5, which is the third
           // stop.
           m_Scrollbar.value = dengfenshu * PlayerPrefs.GetInt("unloack");
        }
        else
        {
           m_Scrollbar.value = 0;
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (mNeedMove)
        {
            // Within 0.01 of the target the bar is set exactly on it and easing stops, since
            // SmoothDamp only approaches the target.
            if (Mathf.Abs(m_Scrollbar.value - mTargetValue) < 0.01f)
            {
                m_Scrollbar.value = mTargetValue;
                mNeedMove = false;
                return;
            }
            m_Scrollbar.value = Mathf.SmoothDamp(m_Scrollbar.value, mTargetValue, ref mMoveSpeed, SMOOTH_TIME);
        }

        for (int i = 0; i <= yuansu.Length - 1; i++)
        {
            if (yuansu[i].transform.position.x >= 0 && yuansu[i].transform.position.x <= sceenWidth)
            {

                // Scale is 1 at either screen edge and grows linearly to 1 + half width / 1200 at
                // the centre: on a 1200-pixel screen, x = 600 gives 1.5 and x = 300 gives 1.25.
                yuansu[i].transform.localScale = new Vector3(1 + pingmuzhongjhian / 1200f - Mathf.Abs(yuansu[i].transform.position.x - pingmuzhongjhian) / 1200f, 1 + pingmuzhongjhian / 1200f - Mathf.Abs(yuansu[i].transform.position.x - pingmuzhongjhian) / 1200f, 1 + pingmuzhongjhian / 1200f - Mathf.Abs(yuansu[i].transform.position.x - pingmuzhongjhian) / 1200f);

                if (yuansu[i].transform.position.x <= sceenWidth * 0.75f && yuansu[i].transform.position.x >= sceenWidth * 0.25f)
                {
                    // A button stays usable only while its lock child is hidden.
                    if (!yuansu[i].transform.Find("lock").gameObject.activeSelf)
                    {
                        yuansu[i].GetComponent<Button>().enabled = true;
                    }
                    else
                    {
                        yuansu[i].GetComponent<Button>().enabled = false;
                    }
                }
                else
                {
                    yuansu[i].GetComponent<Button>().enabled = false;
                }
            }
            else
            {
                yuansu[i].transform.localScale = new Vector3(1, 1, 1);
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            OnPointerUp();
        }
    }

    public void OnPointerDown()
    {
        mNeedMove = false;
    }
    public void Huanyuan()
    {
        m_Scrollbar.value = 0;
    }
    public void OnPointerUp()
    {
        // Picks the stop whose half-step band contains the value: with 5 elements, 0.3 lies above
        // 0.125 but within 0.375, so the target becomes 0.25.
        if (m_Scrollbar.value <= weizhi1)
            mTargetValue = 0;
        else if (m_Scrollbar.value <= weizhi1 + dengfenshu * 1)
            mTargetValue = dengfenshu * 1;
        else if (m_Scrollbar.value <= weizhi1 + dengfenshu * 2)
            mTargetValue = dengfenshu * 2;
        else if (m_Scrollbar.value <= weizhi1 + dengfenshu * 3)
            mTargetValue = dengfenshu * 3;
        else if (m_Scrollbar.value <= weizhi1 + dengfenshu * 4)
            mTargetValue = dengfenshu * 4;
        else if (m_Scrollbar.value <= weizhi1 + dengfenshu * 5)
            mTargetValue = dengfenshu * 5;
        else if (m_Scrollbar.value <= weizhi1 + dengfenshu * 6)
            mTargetValue = dengfenshu * 6;
        else if (m_Scrollbar.value <= weizhi1 + dengfenshu * 7)
            mTargetValue = dengfenshu * 7;
        else if (m_Scrollbar.value <= weizhi1 + dengfenshu * 8)
            mTargetValue = dengfenshu * 8;
        else if (m_Scrollbar.value <= weizhi1 + dengfenshu * 9)
            mTargetValue = dengfenshu * 9;
        else if (m_Scrollbar.value <= weizhi1 + dengfenshu * 10)
            mTargetValue = dengfenshu * 10;
        else
            mTargetValue = 1;
        mNeedMove = true;
        // Resetting the velocity keeps speed left over from an earlier ease from carrying into
        // this one.
        mMoveSpeed = 0;
    }
}
