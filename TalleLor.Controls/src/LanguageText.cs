/*
 * Holds static label tables for editor toolbar buttons, one jagged array per toolbar. Each inner
 * array is one button and gives its label three times: simplified Chinese, traditional Chinese,
 * then English. The first index selects the button and the second index selects the language
 * column. No code here reads or changes the tables. They are public, non-readonly fields, so
 * replacing an entry changes it for every user of the class.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TalleLor.Controls
{
    /// <summary>
    /// Has no access modifier, so it is internal to its assembly. It has only static fields and
    /// needs no instance.
    /// </summary>
    class LanguageText
    {
        /// <summary>
        /// Seven rows. The colour and background entries each appear twice with the same Chinese
        /// text and differ only in the English column, so a caller must tell them apart by index.
        /// </summary>
        public static string[][] FontBar = new string[][] {
        new string[] {"段落","段落","Paragraph"},
        new string[] {"字体","字體","Font"},
        new string[] {"大小","大小","Size"},
        new string[] {"字体颜色","字體顔色","Color"},
        new string[] {"字体颜色","字體顔色","Fore Color Picker"},
        new string[] {"背景色","背景色","Background Color"},
        new string[] {"背景色","背景色","Background Color Picker"}
        };
        public static string[][] CommStyleBar = new string[][] {
        new string[] {"加粗","加粗","Bold"},
        new string[] {"斜体","斜体","Italic"},
        new string[] {"下划线","下划綫","Underline"},
        new string[] {"删除线","刪除綫","StrikeThrough"},
        new string[] {"上标","上標","Superscript"},
        new string[] {"下标","下標","Subscript"},
        new string[] {"移除样式","移除樣式","Remove All Formatting"}
        };
        /// <summary>
        /// Eleven rows in a fixed order: alignment, lists, indent, links, then image. An index into
        /// this table depends on that order.
        /// </summary>
        public static string[][] SnapBar = new string[][] {
        new string[] {"左对齐","左對齊","Justify Left"},
        new string[] {"右对齐","右對齊","Justify Right"},
        new string[] {"居中对齐","居中對齊","Justify Center"},
        new string[] {"两端对齐","兩端對齊","Justify Full"},
        new string[] {"符号项目列表","符號項目列表","Bulled List"},
        new string[] {"数字项目列表","數字項目列表","Numbered List"},
        new string[] {"增加缩进","增加縮進","Indent"},
        new string[] {"减少缩进","減少縮進","Outdent"},
        new string[] {"添加链接","添加鏈接","Create Link"},
        new string[] {"删除链接","刪除鏈接","Remove Link"},
        new string[] {"插入图片","插入圖片","Insert Image"}
        };
        public static string[][] OptionBar = new string[][] {
        new string[] {"剪切","剪切","Cut"},
        new string[] {"复制","複製","Copy"},
        new string[] {"粘贴","粘貼","Paste"},
        new string[] {"清空","清空","Delete"},
        new string[] {"撤销","撤銷","Undo"},
        new string[] {"重做","重做","Redo"},
        new string[] {"打印","打印","Print"}
        };
        public static string[][] SpecialCharBar = new string[][] {
        new string[] {"特殊符号","特殊符號","Symbols"},
        new string[] {"样式","樣式","Styles"},
        new string[] {"插入代码","插入代碼","Insert Html"}
        };
        public static string[][] InsertBar = new string[][] { 
        new string[] {"插入水平线","插入水平綫","Insert Rule"},
        new string[] {"插入日期","插入日期","Insert Date"},
        new string[] {"插入时间","插入時間","Insert Time"}
        };
        /// <summary>
        /// Eight rows. Every inner array, like those in the other tables, holds exactly three
        /// strings, so column indexes 0 to 2 are valid for every row.
        /// </summary>
        public static string[][] TableBar = new string[][]{
        new string[] {"插入表格","插入表格","Insert Table"},
        new string[] {"编辑表格","編輯表格","Edit Table"},
        new string[] {"行后插入一行","行后插入一行","Insert Row After"},
        new string[] {"行前插入一行","行前插入一行","Insert Row Before"},
        new string[] {"删除行","刪除行","Delete Row"},
        new string[] {"列后插入一列","列后插入一列","Insert Column After"},
        new string[] {"列前插入一列","列前插入一列","Insert Column Before"},
        new string[] {"删除列","刪除列","Delete Column"},
        };
        public static string[][] FormBar = new string[][]{
        new string[] {"插入表单","插入表單","Insert Form"},
        new string[] {"插入文本框","插入文本框","Insert TextBox"},
        new string[] {"插入文本域","插入文本域","Insert TextArea"},
        new string[] {"插入单选框","插入單選框","Insert Radio Button"},
        new string[] {"插入复选框","插入復選框","Insert CheckBox"},
        new string[] {"插入下拉框","插入下拉框","Insert Select"},
        new string[] {"插入按钮","插入按鈕","Insert Button"}
        };
        /// <summary>
        /// Its first row has the same Chinese text as the last row of SnapBar and differs only in
        /// the English column.
        /// </summary>
        public static string[][] OtherOptionBar = new string[][]{
        new string[] {"插入图片","插入圖片","Insert Image From Gallery"},
        new string[] {"预览","預覽","Preview Window"},
        new string[] {"全选","全選","Select All"},
        new string[] {"删除Word代码","刪除Word代碼","Clean MS Word HTML"},
        new string[] {"编辑标签样式","編輯標簽樣式","Edit Nearest Element Style"},
        new string[] {"拼写检查","拼寫檢查","Net Spell Check"}
        };
    }
}
