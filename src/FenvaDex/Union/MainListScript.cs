using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace FenvaDex.Union
{
    /// <summary>
    /// 功能列表: the function-test menu on the desk-top canvas. One row per entry of this platform; a
    /// second-level row opens or closes its items, an item runs through ItemClickDelegate, and an item with
    /// a fourth level shows those rows in place of the list until back is pressed.
    /// </summary>
    public class MainListScript : MonoBehaviour
    {
        [SerializeField] private Text descriptionText;
        [SerializeField] private Text versionText;
        [SerializeField] private Transform listContent;
        [SerializeField] private Transform detailContent;
        [SerializeField] private Button detailBackButton;
        [Header("敏感词输入")] [SerializeField] private InputField inputField;

        private void Start()
        {
            descriptionText.text = AppStringText.SdkDescription;
            versionText.text = AppStringText.SdkVersion;

            var mainList = JsonUtility.FromJson<MainListEntity>(Resources.Load<TextAsset>("FunctionTest/MainList").text);
            foreach (var primary in mainList.PrimaryLevelFunctionsEntities)
            {
                if (!IsThisPlatform(primary)) continue;
                AddRow(listContent, primary);
                foreach (var second in primary.SecondLevelFunctionsEntities)
                {
                    if (!IsThisPlatform(second)) continue;
                    var thirdRows = new List<GameObject>();
                    AddRow(listContent, second).onClick.AddListener(() =>
                    {
                        second.IsExtend = !second.IsExtend;
                        foreach (var row in thirdRows) row.SetActive(second.IsExtend);
                    });
                    foreach (var third in second.ThirdLevelFunctionsEntities)
                    {
                        if (!IsThisPlatform(third)) continue;
                        var button = AddRow(listContent, third);
                        button.onClick.AddListener(() => OnThirdClick(second, third));
                        button.gameObject.SetActive(second.IsExtend);
                        thirdRows.Add(button.gameObject);
                    }
                }
            }

            ItemClickDelegate.toDetailOnClickListener = ShowDetail;
            detailBackButton.onClick.AddListener(() => SetDetailShown(false));
            SetDetailShown(false);
        }

        private void OnThirdClick(SecondLevelFunctionsEntity second, ThirdLevelFunctionsEntity third)
        {
            // The sensitive-word check reads the typed text from the handler's single instance.
            if (third.GetItemType() == ItemTypeEnum.Input)
            {
                Singeton<AppreciationFunctionScript>.Instance.currentInputSensitiveWords = inputField.text;
            }
            ItemClickDelegate.OnItemClick(second, third);
        }

        private void ShowDetail(SecondLevelFunctionsEntity second, ThirdLevelFunctionsEntity third, List<FourLevelFunctionsEntity> fourLevelFunctions)
        {
            foreach (Transform row in detailContent)
            {
                Destroy(row.gameObject);
            }
            foreach (var four in fourLevelFunctions)
            {
                if (IsThisPlatform(four))
                {
                    AddRow(detailContent, four).onClick.AddListener(() => ItemClickDelegate.OnItemClick(second, four));
                }
            }
            SetDetailShown(true);
        }

        private void SetDetailShown(bool shown)
        {
            listContent.gameObject.SetActive(!shown);
            detailContent.gameObject.SetActive(shown);
            detailBackButton.gameObject.SetActive(shown);
        }

        /// <summary>
        /// A row named by the entry's NameId, showing its text in the player's language.
        /// </summary>
        private static Button AddRow(Transform parent, BaseListData data)
        {
            var row = new GameObject(data.NameId, typeof(RectTransform), typeof(Text), typeof(Button));
            row.transform.SetParent(parent, false);
            row.GetComponent<Text>().text = data.GetContent();
            return row.GetComponent<Button>();
        }

        private static bool IsThisPlatform(BaseListData data)
        {
#if UNITY_ANDROID
            return data.IsCommonFunction() || data.IsAndroidFunction();
#else
            return data.IsCommonFunction() || data.IsIOSFunction();
#endif
        }
    }
}
