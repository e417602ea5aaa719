/*
 * Declares LanguageKeys, a flat enum of front-end keys grouped by name prefix such as Login_,
 * Member_, ShopCart_ and Page_; it holds no logic, so each member is only a distinct constant.
 */
namespace TalleLor.Components.Utility.SkinLanguage
{
    /// <summary>
    /// 前台键值
    /// </summary>
    public enum LanguageKeys
    {
        /// <summary>
        /// No member has an explicit value, so each takes its position counting from zero:
        /// Login_Inexistent_Email is 0, Login_Error_Password is 1 and GoodsList_NoGoods is 2.
        /// Inserting, removing or reordering a member shifts the number of every member after it,
        /// so any integer form of these keys kept elsewhere would then name a different entry; add
        /// new keys at the end to keep existing numbers.
        /// </summary>
        Login_Inexistent_Email,
        Login_Error_Password,
        GoodsList_NoGoods,
        Login_Empty_Email,
        Login_BadFormat_Email,
        Login_Empty_Password,
        Member_OrderList_PageTitle,
        Member_OrderList_EmptyOrderCode,
        Member_OrderList_Empty,
        Member_OrderList_SearchOrderEmpty,
        Member_OrderList_Cancel_Order,
        Member_OrderList_ViewOrderText,
        Member_OrderDetail_PageTitle,
        Member_ConsigneeDetail_PageTitle,
        Member_ConsigneeList_Empty,
        Member_ConsigneeList_Delete,
        Member_ConsigneeList_EditButton_Alt,
        Member_EditConsignee_EditButtonText,
        Member_EditConsignee_PageTitle,
        Member_EditConsignee_EditSuccess,
        Member_Register_PageTitle,
        Member_Register_VerifyCodeError,
        Member_Register_SuccessText,
        Member_Register_SuccessPageTitle,
        Member_Login_PageTitle,
        Member_Favorite_PageTitle,
        Member_FavoriteList_Empty,
        Member_FavoriteList_ConfirmDelete,
        Member_Password_PageTitle,
        Member_Password_Error,
        Member_EditEmail_PageTitle,
        Member_EditEmail_ExistEmail,
        Member_RepossessPassword_PageTitle,
        Member_RepossessPassword_Appellation,
        Member_RepossessPassword_EmailTitle,
        Member_RepossessPassword_EmailBody,
        Member_GiftCertificate_NumberError,
        Member_GiftCertificate_Activation,
        Member_GiftCertificate_NoActivation,
        /// <summary>
        /// The _1 and _2 suffixes keep these as two separate constants, 39 and 40 in declaration
        /// order.
        /// </summary>
        Member_OrderInfo_UsedGCMoney_1,
        Member_OrderInfo_UsedGCMoney_2,
        Member_OrderInfo_DiscountInfo_1,
        Member_OrderInfo_payed,
        SiteMessage_SendSuccess,
        SiteMessage_Del,
        SiteMessage_DelSuccess,
        SiteMessage_Shophost,
        SiteMessage_SendTo,
        SiteMessage_ComeFrom,
        GoodsCenter_Title,
        ShowGoods_NotHaveIntroduction,
        ShowGoods_NotHaveComment,
        ShowGoods_CommentSuccess,
        ShowGoods_LackGoods,
        ShowGoods_IsPresent,
        ShowGoods_Reply,
        ShopCart_ClearShopCart,
        ShopCart_DelGoods,
        ShopCart_Present,
        ShopCart_GoodsAmountErrorMessage,
        ShopCart_GoodsAmountOvertopErrorMessage,
        ShopCart_Discount,
        ShopCart_PresentGiftCertificateInfo_1,
        Payment_Default,
        OrderInfo_GoodsDiscountInfo_1,
        OrderInfo_GCInfo_1,
        HelpCenter_PageTitle,
        HelpCenter_NotHaveHelp,
        LeaveWord_PageTitle,
        LeaveWord_List_Empty,
        LeaveWord_DefaultAuthor,
        LeaveWord_ReplyName,
        LeaveWord_Success,
        Bulletin_PageTitle,
        Bulletin_List_Empty,
        SearchGoodsResult_PageTitle,
        SeniorSearchGoods_PageTitle,
        /// <summary>
        /// Page_FirstPage through Page_DropDownListText are eight consecutive members, numbered 77
        /// to 84.
        /// </summary>
        Page_FirstPage,
        Page_PrePage,
        Page_NextPage,
        Page_LastPage,
        Page_GoToPage,
        Page_RecordCount,
        Page_PageLocation,
        Page_DropDownListText,
        OrderStates,
        OnlinePayStates,
        OnlinePayError,
        ResearchThanks,
        PromotionGoods_PromotionName,
        /// <summary>
        /// PromotionGoods_Info is the last member, with value 90, so the enum has 91 members and a
        /// key appended after it would get 91.
        /// </summary>
        PromotionGoods_Info
    }
}
