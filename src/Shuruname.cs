/*
 * Loads a stored player name into an input field and a UImain label when enabled, and saves a
 * typed name only after a remote sensitive-word check passes. inputOver sends the field text to
 * the check, and its callback decides the outcome. On a pass it stores the name under the NickName
 * key, marks first login, reveals the start button and mirrors the name into UImain; on a
 * rejection or an unknown result it clears the field.
 */
using UnityEngine;
using UnityEngine.UI;
using FenvaDex.Union;

public class Shuruname : MonoBehaviour
{
    public InputField _inputField;

    static private string playerNamePrefKey = "NickName";
    UImain man;
    public GameObject buttomnstart;
    void Start()
    {
        man = FindObjectOfType<UImain>();
    }

    void OnEnable()
    {
        // OnEnable runs before Start, so UImain is looked up here as well, because the stored name
        // is written to its label below.
        man = FindObjectOfType<UImain>();
        // set the playerName if it was stored previously
        string defaultName = "";
        // This uses the InputField on this same GameObject, not the assigned field; if there is
        // none, no stored name is loaded.
        InputField _inputField = this.GetComponent<InputField>();
        if (_inputField != null)
        {
            if (PlayerPrefs.HasKey(playerNamePrefKey))
            {
                defaultName = PlayerPrefs.GetString(playerNamePrefKey);
                _inputField.text = defaultName;
                man.feijiname.text = defaultName;
            }

        }
    }


    void Update()
    {
    }

    public void SetPlayerName(string value)
    {
        // Save the name of the player
        PlayerPrefs.SetString(playerNamePrefKey, value);
    }
    public void inputOver()
    {
        Minganci(_inputField.text);
    }
    public void Minganci(string ci)
    {
        LGSDKDevKit.DevKitBaseService.VerifySensitiveWords(ci, (result) =>
        {
            string toastStr;

            switch (result)
            {
                case SensitiveWordsEnum.PASS:
                    toastStr = "校验通过";
                    // The saved name is read from the field again inside the callback, not taken
                    // from the checked string ci.
                    PlayerPrefs.SetString(playerNamePrefKey, _inputField.text);
                    if (buttomnstart)
                    {
                        buttomnstart.SetActive(true);
                    }
                    PlayerPrefs.SetInt("Firstdenglu",1);
                    man.feijiname.text = PlayerPrefs.GetString(playerNamePrefKey);
                    //角色名校验通过，方可创建角色
                    ToastManager.Instance.ShowToast(toastStr);
                    break;
                case SensitiveWordsEnum.REJIECT:
                    toastStr = "校验不通过,请重新输入";
                    //角色名校验不通过，请重新生成
                    _inputField.text = "";
                    ToastManager.Instance.ShowToast(toastStr);
                    break;
                case SensitiveWordsEnum.UNKNOW:
                default:
                    toastStr = "结果未知";
                    //校验超时或远端无返回，请重试
                    _inputField.text = "";
                    ToastManager.Instance.ShowToast(toastStr);
                    break;
            }
        });
    }
}
