/*
 * Drives in-app purchases through a native Android class. Awake empties the product list, loads
 * the native class and sends it the Inspector configuration, so those string fields must be filled
 * before the object wakes. Product data arrives as a JSON array through ReciverPurchaseInfo and is
 * parsed into PurchaseBean entries. Purchases start by sequence number or product id, and their
 * outcome comes back as a string to Callback, which only logs it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace PELRINO
{
    public class IAPManager : MonoBehaviour
    {
        public List<PurchaseBean> purchaseList;

        public string App_Name;
        public string APP_ID;
        public string Private_key;
        public string Public_key;
        public string purchaseFileName;
        private AndroidJavaClass iapClass;
        private void Awake()
        {
            purchaseList = new List<PurchaseBean>();
            iapClass = new AndroidJavaClass("com.velriria.iapcn.IAPManager");
            Init();
        }

        private void Init()
        {
            iapClass.CallStatic("initIAPConfig", CommomUtils.currentlyActivity, purchaseFileName, App_Name, APP_ID, Private_key, Public_key);
        }

        public void LoadAllPurchaseInfo(string jsonInfo)
        {
            // The result is cast with as, so input that is not a list leaves products null, and
            // the foreach then throws.
            List<object> products = Json.Deserialize(jsonInfo) as List<object>;
            foreach (object info in products)
            {
                Dictionary<string, object> product = info as Dictionary<string, object>;
                PurchaseBean bean = new PurchaseBean();
                // True only when the parsed value is exactly the string "true". Any other value,
                // including a non-string, gives false.
                bean.testProduct = product["testProduct"].Equals("true");
                // Every key must exist and parse. A missing key throws KeyNotFoundException and
                // bad numbers throw FormatException, which ends the loop with earlier items
                // already added.
                bean.purchaseType = int.Parse(product["purchaseType"].ToString());
                bean.purchaseItemName = product["purchaseItemName"].ToString();
                bean.purchaseContent = product["purchaseContent"].ToString();
                bean.purchaseTotalPrice = double.Parse(product["purchaseTotalPrice"].ToString());
                bean.purchaseRealPrice = double.Parse(product["purchaseRealPrice"].ToString());
                bean.sequence = int.Parse(product["sequence"].ToString());
                if (!purchaseList.Contains(bean))
                    purchaseList.Add(bean);
            }
        }
        /// <summary>
        /// 根据配表中的id进行购买
        /// </summary>
        /// <param name="sequence"></param>
        public void PurchaseItem(int sequence)
        {
            // Both overloads call the same native method; the argument's type, int or string,
            // decides which native signature is used.
            iapClass.CallStatic("startBuy", CommomUtils.currentlyActivity, sequence);
        }

        public void PurchaseItem(string productID)
        {
            iapClass.CallStatic("startBuy", CommomUtils.currentlyActivity, productID);
        }

        private void Callback(string msg)
        {
            // Exact, case-sensitive matches. Any other message is taken as a product name.
            if(msg.Equals("Error"))
            {
                Debug.LogError("购买出错");
            }
            else if(msg.Equals("Cancel"))
            {
                Debug.LogError("购买取消");
            }
            else
            {
                for (int i = 0; i < purchaseList.Count; i++)
                {
                    // There is no break, so each entry with that name is logged, and a name not in
                    // the list logs nothing.
                    if (msg.Equals(purchaseList[i].purchaseItemName))
                    {
                        Debug.LogError("购买成功：" + purchaseList[i].purchaseItemName);
                    }
                }
            }
        }

        private void ReciverPurchaseInfo(string msg)
        {
            Debug.LogError("接收到的商品信息：" + msg);
            // Appends to the current list rather than replacing it.
            LoadAllPurchaseInfo(msg);
        }
    }

    /// <summary>
    /// Plain data holder filled by LoadAllPurchaseInfo. Each field is read from the JSON key of the
    /// same name.
    /// </summary>
    public class PurchaseBean
    {
        public bool testProduct;
        public int purchaseType;//消耗类型
        public string purchaseItemName;//商品名字
        public double purchaseTotalPrice;//总价格
        public double purchaseRealPrice;//实际显示的价格
        public string purchaseContent;//商品介绍
        public int sequence;
    }
}
