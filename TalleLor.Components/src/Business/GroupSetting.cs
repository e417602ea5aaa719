/*
 * Holds a product group's discount and points settings and converts them to and from one
 * comma-joined string in the order discount, money, points, shopping amount. The string
 * constructor parses that string into the four fields, and the setters change the fields directly.
 * Reading SettingStr rebuilds the string from the current fields, so it reflects any edits made
 * after construction. JifenNumber derives points per unit of money from two of the fields.
 */
using System;
using System.Collections.Generic;

namespace TalleLor.Components.Business
{
    /// <summary>
    /// 产品分组的相关设置
    /// </summary>
    public class GroupSetting
    {
        #region 成员
        //分割字符串的分隔符
        const string SplitStr =",";
        //属性值数组
        private string[] settingValues;

        //默认设置
        readonly string[] defaultSettingValues = { "0", "0", "0", "0" };

        /// <summary>
        /// These initial values apply only to the parameterless constructor; the string constructor
        /// overwrites all four, using "0" for any item the string lacks.
        /// </summary>
        private float goodsDiscount = 100;
        private int moneySetting = 1;
        private int jifenSetting = 10;
        private int shoppingMoney = 500;
        private string settingStr = "";
        #endregion

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public GroupSetting()
        {
        }


        /// <summary>
        ///通过字符串 以 , 分隔 进行初始化 依次是 GoodsDiscount，MoneySetting，JifenSetting，ShoppingMoney
        /// </summary>
        /// <param name="initStr"></param>
        public GroupSetting(string initStr)
        {
            InitData(initStr);
        }


        #region 属性

        /// <summary>
        /// 产品折扣
        /// </summary>
        public float GoodsDiscount
        {
            get { return goodsDiscount; }
            set { goodsDiscount = value; }
        }

        /// <summary>
        /// 积分所必须的金额数
        /// </summary>
        public int MoneySetting
        {
            get { return moneySetting; }
            set { moneySetting = value; }
        }

        /// <summary>
        /// 所获积分数
        /// </summary>
        public int JifenSetting
        {
            get { return jifenSetting; }
            set { jifenSetting = value; }
        }

        /// <summary>
        /// 购物所要达到的积分数
        /// </summary>
        public int ShoppingMoney
        {
            get { return shoppingMoney; }
            set { shoppingMoney = value; }
        }


        /// <summary>
        /// 设置属性的字符串形式  依次是 GoodsDiscount,MoneySetting,JifenSetting,ShoppingMoney
        /// </summary>
        public string SettingStr
        {
            get
            {
                GetSettingStr();
                return settingStr;
            }
        }
        #endregion


        /// <summary>
        /// 积分倍率
        /// </summary>
        public float JifenNumber
        {
            get
            {
                // Float division, so there is no integer truncation: 10 points per 1 money gives
                // 10, and 3 per 2 gives 1.5. A MoneySetting of 0 yields infinity or NaN rather
                // than an exception.
                return (float)jifenSetting / (float)moneySetting;
            }
        }
        #region 内部方法


        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="initStr"></param>
        private void InitData(string initStr)
        {
            settingStr = initStr;
            settingValues = Utils.Split(initStr, SplitStr);
            //不足的项使用默认值
            if (settingValues.Length < defaultSettingValues.Length)
            {
                // Shorter input is padded with "0" by copying the parsed items over the defaults:
                // if Utils.Split yields two items, as for "85,2", the fields become 85, 2, 0, 0.
                string[] tmpArray = defaultSettingValues;
                settingValues.CopyTo(tmpArray, 0);
                settingValues = tmpArray;
            }

            // A non-numeric item makes Convert throw FormatException, so the constructor fails.
            goodsDiscount = Convert.ToSingle(settingValues[0]);
            moneySetting = Convert.ToInt32(settingValues[1]);
            jifenSetting = Convert.ToInt32(settingValues[2]);
            shoppingMoney = Convert.ToInt32(settingValues[3]);
           
        }

        /// <summary>
        /// 获取设置的字符串
        /// </summary>
        private void GetSettingStr()
        {
            // This is null only after the parameterless constructor. After InitData the parsed
            // array is reused, so any items past the fourth are kept in the output.
            if (settingValues == null)
            {
                settingValues = new string[4];
            }
            settingValues[0] = goodsDiscount.ToString();
            settingValues[1] = moneySetting.ToString();
            settingValues[2] = jifenSetting.ToString();
            settingValues[3] = shoppingMoney.ToString();
            // With the field defaults this gives "100,1,10,500".
            settingStr = string.Join(SplitStr, settingValues);
        }
        #endregion
    }
}
