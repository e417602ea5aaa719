/*
 * Renders a rich-text HTML editor as a server control and reads the edited HTML back on postback.
 * Render writes four script includes, then the skin's style block from GetCss, the markup from
 * GetEditor and a start-up script from GetScript. Each toolbar builder fills its "$FontBar{i}$",
 * "$ID$" and "$Location$" tokens through GetReplacedText, and Render replaces the "$Style$" and
 * "$Language$" tokens that remain. Most settings live in ViewState, while RootPath, Location and
 * StyleID are plain fields. The textarea is named with ClientID; LoadViewState, the Text getter
 * and LoadPostData read posted values and write them through the Text setter, keeping the text
 * field and ViewState["text"] in step.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Text;
using System.Web;
using System.Web.UI;

namespace TalleLor.Controls
{
	/// <summary>
	/// ToolboxData is the markup a designer inserts when the control is dropped on a page, with {0}
	/// replaced by the registered tag prefix, and DefaultProperty makes Text the property a
	/// property grid selects first. Both event methods of the two postback interfaces are empty, so
	/// all postback work takes place in LoadViewState, LoadPostData and the Text getter.
	/// </summary>
	[DefaultProperty("Text"), ToolboxData("<{0}:HtmlEditor runat=server></{0}:HtmlEditor>")]
    public class HtmlEditor : Control, IPostBackDataHandler, INamingContainer, IPostBackEventHandler
	{
        /// <summary>
        /// Backing field for Text. It is not saved on its own; ViewState["text"] carries the
        /// content between requests, and the setter always writes both. LoadPostData compares the
        /// incoming value against this field rather than against ViewState, and LoadViewState
        /// copies ViewState["text"] back into it after assigning Text.
        /// </summary>
        private string text;


        /// <summary>
        /// Default for RootPath. GetScript copies this field between single quotes into the client
        /// constructor call, right after the ftb.imagegallery.aspx URL, so the trailing slash
        /// reaches the browser exactly as written here.
        /// </summary>
        private string rootPath = "UploadFile/";
        /// <summary>
        /// Default for Location. Render, GetReplacedText and the gallery URL in GetScript put it in
        /// front of relative paths. The browser resolves the result against the page's own folder,
        /// so with ".." a page at "/site/admin/page.aspx" loads
        /// "/site/Editor/Images/FTB-Utility.js".
        /// </summary>
        private string location = "..";

        /// <summary>
        /// Intentionally empty. The control raises no server events of its own.
        /// </summary>
        public virtual void RaisePostBackEvent(string eventArgument)
        {
        }

        /// <summary>
        /// Takes the posted textarea value before restoring view state. The Text setter also writes
        /// ViewState["text"], so the field is then re-read from ViewState, and both hold the posted
        /// value when one was sent.
        /// </summary>
        protected override void LoadViewState(object savedState)
        {
            // Page.Request.Form returns null when nothing with this ClientID was posted, for
            // example on a first GET. Text is then set to null.
            Text = Page.Request.Form[this.ClientID];
            if (ViewState["text"] != null)
            {
                text = ViewState["text"].ToString();
            }
            // Runs after the assignment above, so the state saved in the previous response is
            // applied last and can put the previously rendered content back into
            // ViewState["text"], while the text field keeps the posted value. The Text getter
            // re-applies the form value on every read, which brings the two together again
            // wherever Text is read later. Code that reads ViewState["text"] directly before such
            // a read can still see the older content.
            base.LoadViewState(savedState);
        }

        /// <summary>
        /// Empty, so a change detected by LoadPostData raises no server-side event.
        /// </summary>
        public virtual void RaisePostDataChangedEvent()
        {
        }

        /// <summary>
        /// Reports a change when the posted value differs from the current field. When the field is
        /// null, the comparison is treated as unequal, so the method returns true and assigns the
        /// posted value even if that value is also null.
        /// </summary>
        public virtual bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            // strA is the content known before this call, and strB is the incoming value. When
            // LoadViewState has already copied a form value into the field and postDataKey names
            // that same form field, the two strings are equal and false is returned. A change is
            // reported only when the field still held something else.
            string strA = text;
            // The NameValueCollection indexer returns null for a key that was not posted, and for
            // a key posted several times it returns all the values joined with commas. Either
            // result goes into the comparison and, on a change, into Text as it is.
            string strB = postCollection[postDataKey];
            // string.Equals is ordinal and case-sensitive, so any difference in case or whitespace
            // counts as a change.
            if (!((strA == null) ? false : strA.Equals(strB)))
            {
                // Assigning through the property rather than the field also updates
                // ViewState["text"]. The new content is then what GetEditor encodes into the
                // textarea and what the next response carries.
                Text = strB;
                // A true result makes the page call RaisePostDataChangedEvent later in the life
                // cycle. That method is empty, so within this class the result has no further
                // effect.
                return true;
            }
            // Example: the field holds "<p>a</p>" and the form posts "<p>a</p>"; Equals returns
            // true, nothing is assigned and false is returned. If "<P>a</P>" is posted instead,
            // the ordinal comparison fails and the branch above assigns it and returns true.
            return false;
        }


        /// <summary>
        /// The default is stored as the string "700" while the setter stores an int.
        /// Convert.ToInt32 accepts either form, so both round-trip. A value that is not numeric
        /// would throw FormatException.
        /// </summary>
        [Category("外观"), Description("宽")]
        public int Width
        {
            // Width is read in three places: the Office2003 outer-table rule in GetCss, the
            // "$Width$" sizes of the design iframe and the textarea in GetEditor, and the width
            // argument of the client constructor in GetScript. The preview iframe does not use it,
            // because its 598px width is written directly into the markup.
            get
            {
                if (ViewState["Width"] == null)
                {
                    // Writing the default into ViewState on first read makes it part of the
                    // persisted state from then on.
                    ViewState["Width"] = "700";
                }
                // Example: when the property is unset this returns 700 from the stored "700";
                // after Width = 820 the stored boxed int gives 820. Each read converts again, so
                // no cached copy can go stale.
                return Convert.ToInt32(ViewState["Width"]);
            }
            set
            {
                // Any int is accepted and stored as it is. GetEditor prints it straight into the
                // pixel sizes, so a value of 0 gives "width: 0px" in the iframe and textarea
                // styles.
                ViewState["Width"] = value;
            }
        }
        /// <summary>
        /// Height sizes the design iframe and the textarea through "$Height$" in GetEditor and is
        /// the height argument of the client constructor in GetScript. GetCss does not use it, and
        /// the preview iframe keeps its fixed 349px height.
        /// </summary>
        [Category("外观"), Description("高")]
        public int Height
        {
            get
            {
                if (ViewState["Height"] == null)
                {
                    // Default height of 300 px, stored the same way as Width.
                    ViewState["Height"] = "300";
                }
                // Converted the same way as Width: the default "300" yields 300, and a value
                // assigned through the setter is stored as a boxed int and comes back unchanged.
                return Convert.ToInt32(ViewState["Height"]);
            }
            set
            {
                // As with Width, any int is accepted. A value of 0 makes both editing panes zero
                // pixels high in their inline styles and sends 0 as the height to the client.
                ViewState["Height"] = value;
            }
        }
        /// <summary>
        /// The numeric value of this enum is used both as the column index into the LanguageText
        /// tables and as the language argument in the client script.
        /// </summary>
        [Category("外观"), Description("语言")]
        public Language Language
        {
            get
            {
                if (ViewState["Language"] == null)
                {
                    // An unset Language stores zh_CN. Its numeric value then picks the column of
                    // every LanguageText row in GetReplacedText and is also the number Render
                    // writes into the client script.
                    ViewState["Language"] = Language.zh_CN;
                }
                // A direct unboxing cast. If a value of an unrelated type, such as a string, were
                // stored under "Language", this line would throw InvalidCastException rather than
                // convert it.
                return (Language)ViewState["Language"];
            }
            set
            {
                ViewState["Language"] = value;
            }
        }
        /// <summary>
        /// RootPath is held in a plain field, not in ViewState. A value set in code is lost on
        /// postback unless it is set again, or declared in markup.
        /// </summary>
        [Category("数据"), Description("图片根目录")]
        public string RootPath
        {
            get { return rootPath; }
            // The value is neither checked nor normalised. GetScript places it between single
            // quotes as the argument after the ftb.imagegallery.aspx URL, so "Images/" reaches the
            // client as 'Images/'.
            set { rootPath = value; }
        }

        /// <summary>
        /// Location is prefixed to every script, image and gallery URL. It is held in a plain field
        /// like RootPath, so the same postback rule applies.
        /// </summary>
        [Category("数据"), Description("编辑器在的目录，站点目录 如：/Test/Admin eg: ../")]
        public string Location
        {
            get { return location; }
            // Setting Location changes three outputs: the four script includes in Render, the
            // "$Location$" tokens that GetReplacedText resolves in every toolbar, and the
            // remaining "$Location$" tokens in the output of GetEditor and GetScript, which Render
            // replaces. Example: "/Test/Admin" with the default skin gives
            // "/Test/Admin/editor/Office2003/bold.gif" for the bold button.
            set { location = value; }
        }
        /// <summary>
        /// The toolbar flags are stored as "1" and "0" strings. Any other stored value reads as
        /// false, and a missing value defaults to shown.
        /// </summary>
        [Category("工具栏"), Description("表单操作")]
        public bool OtherOptionBar
        {
            // Only GetEditor reads this flag, and it uses it to decide whether the markup from
            // GetOtherOptionBar is appended to the toolbar area.
            get
            {
                if (ViewState["OtherOptionBar"] == null)
                {
                    ViewState["OtherOptionBar"] = "1";
                }
                // Example: OtherOptionBar = false stores "0", so this comparison returns false
                // until true is assigned and "1" is stored again.
                return (ViewState["OtherOptionBar"].ToString() == "1");
            }
            set
            {
                ViewState["OtherOptionBar"] = (value ? "1" : "0");
            }
        }

        /// <summary>
        /// Selects the CSS template in GetCss and the image folder through "$Style$". A value with
        /// no case in GetCss produces no style block.
        /// </summary>
        [Category("工具栏"), Description("表单操作")]
        public EditorStyle EditorStyle
        {
            // GetCss, Render and each "$Style$" replacement read this property separately. They
            // all see the same stored value within one render, so the style block and the image
            // folders always belong to the same skin.
            get
            {
                if (ViewState["EditorStyle"] == null)
                {
                    ViewState["EditorStyle"] = EditorStyle.Office2003;

                }
                // A value with no named EditorStyle member prints as its number through ToString,
                // so Render would point every "$Style$" image URL at a folder named by that
                // number.
                return (EditorStyle)ViewState["EditorStyle"];
            }
            set
            {
                ViewState["EditorStyle"] = value;
            }
        }
        /// <summary>
        /// Read by GetEditor, which appends GetFormBar's cells, and by GetScript, which appends the
        /// seven matching FTB_Button entries. Both reads see the same ViewState entry, so within a
        /// render the cells and their script entries are either both present or both absent.
        /// </summary>
        [Category("工具栏"), Description("表单操作")]
        public bool FormBar
        {
            get
            {
                if (ViewState["FormBar"] == null)
                {
                    ViewState["FormBar"] = "1";
                }
                // Example: when the flag is unset, the getter stores "1" and returns true, so a
                // new control shows the form-field bar. After FormBar = false, "0" is stored and
                // both GetEditor and GetScript leave that bar out.
                return (ViewState["FormBar"].ToString() == "1");
            }
            set
            {
                ViewState["FormBar"] = (value ? "1" : "0");
            }
        }
        /// <summary>
        /// Gates both the table toolbar in GetEditor and its eight FTB_Button entries in GetScript.
        /// Those entries carry the callbacks that enable the row, column and edit buttons only when
        /// the caret is inside a table.
        /// </summary>
        [Category("工具栏"), Description("表格操作")]
        public bool TableBar
        {
            get
            {
                if (ViewState["TableBar"] == null)
                {
                    ViewState["TableBar"] = "1";
                }
                return (ViewState["TableBar"].ToString() == "1");
            }
            set
            {
                ViewState["TableBar"] = (value ? "1" : "0");
            }
        }
        /// <summary>
        /// Gates the rule, date and time buttons in GetEditor and their three FTB_Button entries in
        /// GetScript, read from the same ViewState entry so the two stay in step.
        /// </summary>
        [Category("工具栏"), Description("插入时间，日期等")]
        public bool InsertBar
        {
            get
            {
                if (ViewState["InsertBar"] == null)
                {
                    ViewState["InsertBar"] = "1";
                }
                return (ViewState["InsertBar"].ToString() == "1");
            }
            set
            {
                ViewState["InsertBar"] = (value ? "1" : "0");
            }
        }
        /// <summary>
        /// Gates the symbols toolbar in GetEditor and, in GetScript, the three drop-down entries
        /// for SymbolsMenu, StylesMenu and InsertHtml. Together with FontBar, it also decides
        /// whether a separating comma is written into the drop-down array.
        /// </summary>
        [Category("工具栏"), Description("特殊字符特殊字符")]
        public bool SpecialCharBar
        {
            get
            {
                if (ViewState["SpecialCharBar"] == null)
                {
                    ViewState["SpecialCharBar"] = "1";
                }
                return (ViewState["SpecialCharBar"].ToString() == "1");
            }
            set
            {
                ViewState["SpecialCharBar"] = (value ? "1" : "0");
            }
        }
        /// <summary>
        /// Gates the cut, copy, paste, delete, undo, redo and print cells in GetEditor and their
        /// seven FTB_Button entries in GetScript.
        /// </summary>
        [Category("工具栏"), Description("剪切，复制")]
        public bool OptionBar
        {
            get
            {
                if (ViewState["OptionBar"] == null)
                {
                    ViewState["OptionBar"] = "1";
                }
                return (ViewState["OptionBar"].ToString() == "1");
            }
            set
            {
                ViewState["OptionBar"] = (value ? "1" : "0");
            }
        }
        /// <summary>
        /// Gates the alignment, list, indent, link and image buttons: eleven cells from GetSnapBar
        /// and the eleven FTB_Button entries that GetScript writes for them.
        /// </summary>
        [Category("工具栏"), Description("文字的加粗，斜体，下划线等，")]
        public bool SnapBar
        {
            get
            {
                if (ViewState["SnapBar"] == null)
                {
                    ViewState["SnapBar"] = "1";
                }
                return (ViewState["SnapBar"].ToString() == "1");
            }
            set
            {
                ViewState["SnapBar"] = (value ? "1" : "0");
            }
        }
        /// <summary>
        /// Gates the seven text-formatting cells from GetCommStyleBar and the seven entries that
        /// GetScript appends first, directly after the two colour-picker buttons.
        /// </summary>
        [Category("工具栏"), Description("文字的加粗，斜体，下划线等，")]
        public bool CommStyleBar
        {
            get
            {
                if (ViewState["CommStyleBar"] == null)
                {
                    ViewState["CommStyleBar"] = "1";
                }
                return (ViewState["CommStyleBar"].ToString() == "1");
            }
            set
            {
                ViewState["CommStyleBar"] = (value ? "1" : "0");
            }
        }
        /// <summary>
        /// Gates the paragraph, font, size, colour and highlight selects and the two colour-picker
        /// cells in GetEditor, as well as the five drop-down entries in GetScript.
        /// </summary>
        [Category("工具栏"), Description("文字的字体、大小、颜色、背景色")]
        public bool FontBar
        {
            get
            {
                if (ViewState["FontBar"] == null)
                {
                    ViewState["FontBar"] = "1";
                }
                // GetScript reads FontBar twice, once for the five drop-down entries and once to
                // decide the separating comma before the symbol entries. Both reads see the same
                // stored value, so the comma appears only when the font entries were written.
                return (ViewState["FontBar"].ToString() == "1");
            }
            set
            {
                ViewState["FontBar"] = (value ? "1" : "0");
            }
        }
		/// <summary>
		/// The getter has a side effect. Whenever the form holds a value under ClientID, that value
		/// is copied into the field and ViewState first, so posted content always wins over
		/// anything set earlier in the request.
		/// </summary>
		[Bindable(true), DefaultValue(""), PersistenceMode(PersistenceMode.EncodedInnerDefaultProperty)]
		public string Text
		{
			// Every read performs a form lookup and, when a value was posted, a write to the field
			// and to ViewState. As a result, page code that reads Text sees the posted content
			// even before LoadPostData has run, and GetEditor encodes the posted content rather
			// than an older assignment.
			get
			{
				// Page and Page.Request must be available. On a control not yet added to a page,
				// Page is null and this line throws NullReferenceException. The key is ClientID,
				// which GetEditor also uses as the textarea's name.
				if (Page.Request.Form[this.ClientID] != null)
				{
					// Going through the setter keeps the field and ViewState["text"] equal. The
					// setter never reads Text, so this call does not recurse.
					Text = Page.Request.Form[this.ClientID];
				}
				// ViewState takes precedence over the field. After the setter has run once, the
				// two agree; the field alone is returned only when ViewState has never been
				// written.
				if (ViewState["text"] != null)
				{
					// Example: with nothing posted and Text = "<b>x</b>" assigned earlier,
					// ViewState holds "<b>x</b>" and this line returns it. If "<i>y</i>" was
					// posted under ClientID, the branch above has just stored it, so "<i>y</i>" is
					// returned.
					return ViewState["text"].ToString();
				}
				// Reached only when ViewState has no "text" entry. With nothing posted and nothing
				// assigned, this is the field's initial null. GetEditor passes that to
				// HttpUtility.HtmlEncode, which returns null, and the string concatenation then
				// writes an empty textarea.
				return text;
			}
			// An assignment made in page code lasts only while nothing is posted under ClientID,
			// because the getter replaces it with the form value on every read when one exists.
			set
			{
				// Writing to ViewState means the whole content is stored in the page's view state
				// and sent back on every postback.
				text = value;
                // The same string goes into both stores, so the getter returns identical text
                // whether it takes the ViewState branch or falls back to the field.
                ViewState["text"] = text;
			}
		}
        /// <summary>
        /// Order matters. The four script includes come first because the script block from
        /// GetScript calls FTB_AddEvent, FTB_FreeTextBox and FTB_Button. If window.FTB_AddEvent is
        /// missing when that block runs, it shows an alert instead of building the editor. The CSS
        /// precedes the markup so the "$ID$_" classes exist when the tables are laid out.
        /// </summary>
        protected override void Render(HtmlTextWriter output)
        {
            // Location is joined to the paths as is. A value like ".." gives
            // "../Editor/Images/...". A trailing slash in Location produces a double slash.
            output.Write("<script type=\"text/javascript\" src=\"" + Location + "/Editor/Images/FTB-Utility.js\"></script>\r\n" +
                   "<script type=\"text/javascript\" src=\"" + Location + "/Editor/Images/FTB-FreeTextBox.js\"></script>\r\n" +
                   "<script type=\"text/javascript\" src=\"" + Location + "/Editor/Images/FTB-ToolbarItems.js\"></script>\r\n" +
                   "<script type=\"text/javascript\" src=\"" + Location + "/Editor/Images/FTB-Pro.js\"></script>");
                   

            // The CSS templates use only "$ID$" (already replaced in GetCss) and "$Style$". Any
            // other placeholder added to a CSS template has to be replaced here as well.
            output.Write(GetCss().Replace("$Style$", EditorStyle.ToString()));
            // GetEditor and the toolbar builders leave "$Style$" in image paths. This Replace is
            // what turns them into "<Location>/editor/<EditorStyle>/...", so the enum names must
            // match the skin folder names.
            output.Write(GetEditor().Replace("$Style$", EditorStyle.ToString()).Replace("$Location$", Location));
            // Language is emitted as its integer value, which is the first numeric argument to
            // FTB_FreeTextBox. Reordering or renumbering the Language enum changes which interface
            // language the client receives.
            output.Write(GetScript().Replace("$Style$", EditorStyle.ToString()).Replace("$Language$", ((int)Language).ToString()).Replace("$Location$", Location));
        }
        /// <summary>
        /// Cached prefix for element ids and CSS classes. Once the getter has filled it from
        /// ClientID it is not refreshed, so if ID changes later in the request the markup keeps the
        /// old prefix, while the textarea name, taken from ClientID directly, follows the new one.
        /// </summary>
        private string styleID;
		/// <summary>
		/// Prefix for element ids and CSS classes. It is resolved lazily to ClientID on first read,
		/// so it must be set before rendering to take effect. A null value falls back to ClientID
		/// on the next read.
		/// </summary>
		public string StyleID
		{
			get
			{
				// Example: for a control whose ClientID is "Editor1", "$ID$_Bold" becomes
				// "Editor1_Bold" and ".$ID$_OuterTable" becomes ".Editor1_OuterTable". Two editors
				// on one page therefore get distinct ids and separate style rules.
				if (styleID == null) styleID = this.ClientID;
				return styleID;
			}
			set	{ styleID = value; }
		}

        /// <summary>
        /// Returns one style block per skin. Only the Office2003 block uses the Width property for
        /// the outer table; the other skins fix it at 600px.
        /// </summary>
        protected string GetCss()
        {
            // The StringBuilder receives at most one Append, the template of the matching skin.
            // With no matching case it stays empty, the method returns an empty string, and Render
            // writes nothing for the styles.
            StringBuilder css = new StringBuilder();
            // Reading EditorStyle here stores Office2003 in ViewState when no skin was set, so the
            // later ToString calls in Render see the same value that chose this case.
            switch (EditorStyle)
            {
                // Example: Width 700 and StyleID "Editor1" give ".Editor1_OuterTable {width:
                // 700px;background-color: #9EBEF5;}" as the first rule. Width is concatenated
                // directly as an int, so no "$Width$" token is involved here.
                case EditorStyle.Office2003:
                    // The markup built in this class names only _OuterTable, _Toolbar, _DesignBox,
                    // _HtmlBox, _Button_Off_Out, _StartTabOn, _TabOn, _TabOffRight, _EndTab,
                    // _AncestorArea and the #_toolbarArea selector. The other button-state and tab
                    // classes defined here are not referenced by that markup. The filter: progid
                    // gradient rules use a non-standard syntax that standards-based browsers
                    // ignore.
                    css.Append("<style type=\"text/css\">\r\n" +
                        ".$ID$_OuterTable {width: " + Width + "px;background-color: #9EBEF5;}\r\n" +
                        "#$ID$_toolbarArea select {margin: 0px;padding: 0px;font: 11px Tahoma,Verdana,sans-serif;}\r\n" +
                        ".$ID$_HtmlBox {scroll: auto;font-family: Courier New, Courier;padding: 4px;border: 1px solid #808080;}\r\n" +
                        ".$ID$_DesignBox {background-color: #FFFFFF;border: 0;frameBorder: 0;border-right: 1px solid #808080;border-left: 1px solid #808080;border-top: 1px solid #808080;border-bottom: 1px solid #808080;}\r\n" +
                        ".$ID$_DesignBox body {background-color: black;}\r\n" +
                        ".$ID$_Toolbar {margin-bottom: 1px;margin-right: 2px;float: left;}\r\n" +
                        ".$ID$_Button_Off_Out {padding: 1px;background-color: transparent;}\r\n" +
                        ".$ID$_Button_Off_Over {padding: 0px;border-top: 1px solid #000080;border-left: 1px solid #000080;border-right: 1px solid #000080;border-bottom: 1px solid #000080;background-color: #FFF4CC;filter: progid:DXImageTransform.Microsoft.Gradient(GradientType=0, StartColorStr='#FFFFF4CC', EndColorStr='#FFFFD091');}\r\n" +
                        ".$ID$_Button_On_Out {padding: 0px;border-top: 1px solid #000080;border-left: 1px solid #000080;border-right: 1px solid #000080;border-bottom: 1px solid #000080;background-color: #FFD58C;filter: progid:DXImageTransform.Microsoft.Gradient(GradientType=0, StartColorStr='#FFFFD58C', EndColorStr='#FFFFAD55');}\r\n" +
                        ".$ID$_Button_On_Over {padding: 0px;border-top: 1px solid #000080;border-left: 1px solid #000080;border-right: 1px solid #000080;border-bottom: 1px solid #000080;background-color: #FE914E;filter: progid:DXImageTransform.Microsoft.Gradient(GradientType=0, StartColorStr='#FFFE914E', EndColorStr='#FFFFD38E');}\r\n" +
                        ".$ID$_Button_On_Down {padding: 0px;border-top: 1px solid #000080;border-left: 1px solid #000080;border-right: 1px solid #000080;border-bottom: 1px solid #000080;background-color: #FE914E;filter: progid:DXImageTransform.Microsoft.Gradient(GradientType=0, StartColorStr='#FFFE914E', EndColorStr='#FFFFD38E');}\r\n" +
                        ".$ID$_Button_Off_Down {padding: 0px;border-top: 1px solid #000080;border-left: 1px solid #000080;border-right: 1px solid #000080;border-bottom: 1px solid #000080;background-color: #FE914E;filter: progid:DXImageTransform.Microsoft.Gradient(GradientType=0, StartColorStr='#FFFE914E', EndColorStr='#FFFFD38E');}\r\n" +
                        ".$ID$_Button_On_Up {padding: 0px;border-top: 1px solid #000080;border-left: 1px solid #000080;border-right: 1px solid #000080;border-bottom: 1px solid #000080;background-color: #FE914E;filter: progid:DXImageTransform.Microsoft.Gradient(GradientType=0, StartColorStr='#FFFFD58C', EndColorStr='#FFFFAD55');}\r\n" +
                        ".$ID$_Button_Off_Up {padding: 0px;border-top: 1px solid #000080;border-left: 1px solid #000080;border-right: 1px solid #000080;border-bottom: 1px solid #000080;background-color: #FE914E;filter: progid:DXImageTransform.Microsoft.Gradient(GradientType=0, StartColorStr='#FFFFD58C', EndColorStr='#FFFFAD55');}\r\n" +
                        ".$ID$_StartTabOn {font: 10pt MS Sans Serif;padding: 1px;border-left: 1px solid #81A9E2;border-right: 1px solid #FFFFFF;border-top: 1px solid #808080;border-bottom: 1px solid #81A9E2;background-color: #81A9E2;}\r\n" +
                        ".$ID$_StartTabOff {font: 10pt MS Sans Serif;padding:1px;border-left: 1px solid #81A9E2;border-right: 1px solid #808080;border-top: 1px solid #808080;border-bottom: 1px solid #81A9E2;background-color: #81A9E2;}\r\n" +
                        ".$ID$_TabOn {font: 8pt MS Sans Serif;padding:1px;padding-left:5px;padding-right:5px;border-left: 1px solid #FFFFFF;border-right: 1px solid #808080;border-top: 1px solid #9EBEF5;border-bottom: 1px solid #808080;background-color: #9EBEF5;cursor:hand;}\r\n" +
                        ".$ID$_TabOffRight {font: 8pt MS Sans Serif;padding:1px;padding-left:5px;padding-right:5px;border-left: 1px solid #808080;border-right: 1px solid #808080;border-top: 1px solid #808080;border-bottom: 1px solid #81A9E2;background-color: #81A9E2;cursor:hand;}\r\n" +
                        ".$ID$_TabOffLeft {font: 8pt MS Sans Serif;padding:1px;padding-left:5px;padding-right:5px;border-left: 1px solid #808080;border-right: 1px solid #FFFFFF;border-top: 1px solid #808080;border-bottom: 1px solid #9EBEF5;background-color: #81A9E2;}\r\n" +
                        ".$ID$_EndTab {font: 10pt MS Sans Serif;width: 100%;padding:1px;border-left: 1px solid #81A9E2;border-right: 1px solid #81A9E2;border-top: 1px solid #808080;border-bottom: 1px solid #81A9E2;background-color: #81A9E2;}\r\n" +
                        ".$ID$_AncestorArea {margin-left: 4px;}\r\n" +
                        ".$ID$_AncestorArea a {padding: 1px;margin-left: 2px;margin-right: 2px;border: 1px solid #808080;color: #000;font-family: arial;font-size: 11px;}\r\n" +
                        ".$ID$_AncestorArea a:link, .$ID$_AncestorArea a:visited, .$ID$_AncestorArea a:active {background-color: transparent;text-decoration: none;}\r\n" +
                        ".$ID$_AncestorArea a:hover {text-decoration: none;background-color: #316AC5;border: 1px solid #fff;color:#fff;}\r\n</style>");
                    break;
                // Fixed 600px outer width. The design iframe and the textarea still take Width in
                // GetEditor, so a Width above 600 makes the panes wider than this rule asks for.
                case EditorStyle.Office2000:
                    css.Append("<style type=\"text/css\">\r\n" +
                        ".$ID$_OuterTable {width: 600px;background-color: #D4D0C8;}\r\n" +
                        "#$ID$_toolbarArea select {margin: 0px;padding: 0px;font: 11px Tahoma,Verdana,sans-serif;}\r\n" +
                        ".$ID$_HtmlBox {scroll: auto;font-family: Courier New, Courier;padding: 4px;border-right: 1px solid #808080;border-left: 1px solid #808080;border-top: 1px solid #808080;border-bottom: 1px solid #808080;}\r\n" +
                        ".$ID$_DesignBox {background-color: #FFFFFF;border: 0;frameBorder: 0;border-right: 1px solid #808080;border-left: 1px solid #808080;border-top: 1px solid #808080;border-bottom: 1px solid #808080;}\r\n" +
                        ".$ID$_DesignBox body {background-color: black;}\r\n" +
                        ".$ID$_Toolbar {margin-bottom: 1px;margin-right: 2px;float: left;}\r\n" +
                        ".$ID$_Button_Off_Out {padding: 1px;background-color: transparent;}\r\n" +
                        ".$ID$_Button_Off_Over {padding: px;border-top: 1px solid #FFFFFF;border-left: 1px solid #FFFFFF;border-right: 1px solid #808080;border-bottom: 1px solid #808080;background-color: #D4D0C8;}\r\n" +
                        ".$ID$_Button_On_Out {padding: 0px;border-top: 1px solid #808080;border-left: 1px solid #808080;border-right: 1px solid #808080;border-bottom: 1px solid #808080;background-color: transparent;}\r\n" +
                        ".$ID$_Button_On_Over {padding: 0px;border-top: 1px solid #FFFFFF;border-left: 1px solid #FFFFFF;border-right: 1px solid #808080;border-bottom: 1px solid #808080;background-color: #D4D0C8;}\r\n" +
                        ".$ID$_Button_On_Down {padding: 0px;border-top: 1px solid #FFFFFF;border-left: 1px solid #FFFFFF;border-right: 1px solid #808080;border-bottom: 1px solid #808080;background-color: #D4D0C8;}\r\n" +
                        ".$ID$_Button_Off_Down {padding: 0px;border-top: 1px solid #808080;border-left: 1px solid #808080;border-right: 1px solid #808080;border-bottom: 1px solid #808080;background-color: transparent;}\r\n" +
                        ".$ID$_Button_On_Up {padding: 0px;border-top: 1px solid #000080;border-left: 1px solid #000080;border-right: 1px solid #000080;border-bottom: 1px solid #000080;background-color: #BBB;}\r\n" +
                        ".$ID$_Button_Off_Up {padding: 0px;border-top: 1px solid #000080;border-left: 1px solid #000080;border-right: 1px solid #000080;border-bottom: 1px solid #000080;background-color: #BBB;}\r\n" +
                        ".$ID$_StartTabOn {font: 10pt MS Sans Serif;padding: 1px;border-left: 1px solid #BFBCB6;border-right: 1px solid #FFFFFF;border-top: 1px solid #808080;border-bottom: 1px solid #BFBCB6;background-color: #BFBCB6;}\r\n" +
                        ".$ID$_StartTabOff {font: 10pt MS Sans Serif;padding:1px;border-left: 1px solid #BFBCB6;border-right: 1px solid #808080;border-top: 1px solid #808080;border-bottom: 1px solid #BFBCB6;background-color: #BFBCB6;}\r\n" +
                        ".$ID$_TabOn {font: 8pt MS Sans Serif;padding:1px;padding-left:5px;padding-right:5px;border-left: 1px solid #FFFFFF;border-right: 1px solid #808080;border-top: 1px solid #D4D0C8;border-bottom: 1px solid #808080;background-color: #D4D0C8;}\r\n" +
                        ".$ID$_TabOffRight {font: 8pt MS Sans Serif;padding:1px;padding-left:5px;padding-right:5px;border-left: 1px solid #808080;border-right: 1px solid #808080;border-top: 1px solid #808080;border-bottom: 1px solid #BFBCB6;background-color: #BFBCB6;}\r\n" +
                        ".$ID$_TabOffLeft {font: 8pt MS Sans Serif;padding:1px;padding-left:5px;padding-right:5px;border-left: 1px solid #808080;border-right: 1px solid #FFFFFF;border-top: 1px solid #808080;border-bottom: 1px solid #D4D0C8;background-color: #BFBCB6;}\r\n" +
                        ".$ID$_EndTab {font: 10pt MS Sans Serif;width: 100%;padding:1px;border-left: 1px solid #BFBCB6;border-right: 1px solid #BFBCB6;border-top: 1px solid #808080;border-bottom: 1px solid #BFBCB6;background-color: #BFBCB6;}\r\n" +
                        ".$ID$_AncestorArea {margin-left: 4px;}\r\n" +
                        ".$ID$_AncestorArea a {padding: 1px;margin-left: 2px;margin-right: 2px;border: 1px solid #808080;color: #000;font-family: arial;font-size: 11px;}\r\n" +
                        ".$ID$_AncestorArea a:link, .$ID$_AncestorArea a:visited, .$ID$_AncestorArea a:active {background-color: transparent;text-decoration: none;}\r\n" +
                        ".$ID$_AncestorArea a:hover {text-decoration: none;background-color: #316AC5;border: 1px solid #fff;color:#fff;}\r\n</style>");
                    break;
                // Same layout and tab rules as Office2000, with blue-bordered button states. The
                // block also ends with an extra blank line before </style>, which does not change
                // any rule.
                case EditorStyle.OfficeXP:
                    css.Append("<style type=\"text/css\">\r\n" +
                        ".$ID$_OuterTable {width: 600px;background-color: #D4D0C8;}\r\n" +
                        "#$ID$_toolbarArea select {margin: 0px;padding: 0px;font: 11px Tahoma,Verdana,sans-serif;}\r\n" +
                        ".$ID$_HtmlBox {scroll: auto;font-family: Courier New, Courier;padding: 4px;border-right: 1px solid #808080;border-left: 1px solid #808080;border-top: 1px solid #808080;border-bottom: 1px solid #808080;}\r\n" +
                        ".$ID$_DesignBox {background-color: #FFFFFF;border: 0;frameBorder: 0;border-right: 1px solid #808080;border-left: 1px solid #808080;border-top: 1px solid #808080;border-bottom: 1px solid #808080;}\r\n" +
                        ".$ID$_DesignBox body {background-color: black;}\r\n" +
                        ".$ID$_Toolbar {margin-bottom: 1px;margin-right: 2px;float: left;}\r\n" +
                        ".$ID$_Button_Off_Out {padding: 1px;background-color: transparent;}\r\n" +
                        ".$ID$_Button_Off_Over {padding: 0px;border-top: 1px solid #3169C6;border-left: 1px solid #3169C6;border-right: 1px solid #3169C6;border-bottom: 1px solid #3169C6;background-color: #B5BDD6;}\r\n" +
                        ".$ID$_Button_On_Out {padding: 0px;border-top: 1px solid #3169C6;border-left: 1px solid #3169C6;border-right: 1px solid #3169C6;border-bottom: 1px solid #3169C6;background-color: #D6D6DE;}\r\n" +
                        ".$ID$_Button_On_Over {padding: 0px;border-top: 1px solid #3169C6;border-left: 1px solid #3169C6;border-right: 1px solid #3169C6;border-bottom: 1px solid #3169C6;background-color: #8494B5;}\r\n" +
                        ".$ID$_Button_On_Down {padding: 0px;border-top: 1px solid #3169C6;border-left: 1px solid #3169C6;border-right: 1px solid #3169C6;border-bottom: 1px solid #3169C6;background-color: #8494B5;}\r\n" +
                        ".$ID$_Button_Off_Down {padding: 0px;border-top: 1px solid #3169C6;border-left: 1px solid #3169C6;border-right: 1px solid #3169C6;border-bottom: 1px solid #3169C6;background-color: #8494B5;}\r\n" +
                        ".$ID$_Button_On_Up {padding: 0px;border-top: 1px solid #000080;border-left: 1px solid #000080;border-right: 1px solid #000080;border-bottom: 1px solid #000080;background-color: #BBB;}\r\n" +
                        ".$ID$_Button_Off_Up {padding: 0px;border-top: 1px solid #000080;border-left: 1px solid #000080;border-right: 1px solid #000080;border-bottom: 1px solid #000080;background-color: #BBB;}\r\n" +
                        ".$ID$_StartTabOn {font: 10pt MS Sans Serif;padding: 1px;border-left: 1px solid #BFBCB6;border-right: 1px solid #FFFFFF;border-top: 1px solid #808080;border-bottom: 1px solid #BFBCB6;background-color: #BFBCB6;}\r\n" +
                        ".$ID$_StartTabOff {font: 10pt MS Sans Serif;padding:1px;border-left: 1px solid #BFBCB6;border-right: 1px solid #808080;border-top: 1px solid #808080;border-bottom: 1px solid #BFBCB6;background-color: #BFBCB6;}\r\n" +
                        ".$ID$_TabOn {font: 8pt MS Sans Serif;padding:1px;padding-left:5px;padding-right:5px;border-left: 1px solid #FFFFFF;border-right: 1px solid #808080;border-top: 1px solid #D4D0C8;border-bottom: 1px solid #808080;background-color: #D4D0C8;}\r\n" +
                        ".$ID$_TabOffRight {font: 8pt MS Sans Serif;padding:1px;padding-left:5px;padding-right:5px;border-left: 1px solid #808080;border-right: 1px solid #808080;border-top: 1px solid #808080;border-bottom: 1px solid #BFBCB6;background-color: #BFBCB6;}\r\n" +
                        ".$ID$_TabOffLeft {font: 8pt MS Sans Serif;padding:1px;padding-left:5px;padding-right:5px;border-left: 1px solid #808080;border-right: 1px solid #FFFFFF;border-top: 1px solid #808080;border-bottom: 1px solid #D4D0C8;background-color: #BFBCB6;}\r\n" +
                        ".$ID$_EndTab {font: 10pt MS Sans Serif;width: 100%;padding:1px;border-left: 1px solid #BFBCB6;border-right: 1px solid #BFBCB6;border-top: 1px solid #808080;border-bottom: 1px solid #BFBCB6;background-color: #BFBCB6;}\r\n" +
                        ".$ID$_AncestorArea {margin-left: 4px;}\r\n" +
                        ".$ID$_AncestorArea a {padding: 1px;margin-left: 2px;margin-right: 2px;border: 1px solid #808080;color: #000;font-family: arial;font-size: 11px;}\r\n" +
                        ".$ID$_AncestorArea a:link, .$ID$_AncestorArea a:visited, .$ID$_AncestorArea a:active {background-color: transparent;text-decoration: none;}\r\n" +
                        ".$ID$_AncestorArea a:hover {text-decoration: none;background-color: #316AC5;border: 1px solid #fff;color:#fff;}\r\n\r\n</style>");
                    break;
                // The button states here use background images rather than borders. Their URLs
                // name the Office_Mac folder directly instead of going through "$Style$", so
                // renaming that enum member would move the toolbar images but not these.
                case EditorStyle.Office_Mac:
                    css.Append("<style type=\"text/css\">\r\n" +
                        ".$ID$_OuterTable {width: 600px;background-color: #E0DEDD;}\r\n" +
                        "#$ID$_toolbarArea select {margin: 0px;padding: 0px;font: 11px Tahoma,Verdana,sans-serif;}\r\n" +
                        ".$ID$_HtmlBox {scroll: auto;font-family: Courier New, Courier;padding: 4px;border-right: 1px solid #808080;border-left: 1px solid #808080;border-top: 1px solid #808080;border-bottom: 1px solid #808080;}\r\n" +
                        ".$ID$_DesignBox {background-color: #FFFFFF;border: 0; frameBorder: 0; border-right: 1px solid #808080;border-left: 1px solid #808080;border-top: 1px solid #808080;border-bottom: 1px solid #808080;}\r\n" +
                        ".$ID$_DesignBox body {background-color: black;}\r\n" +
                        ".$ID$_Toolbar {margin-bottom: 1px;margin-right: 2px;float: left;}\r\n" +
                        ".$ID$_Button_Off_Out {padding: 1px; background-color: transparent;}\r\n" +
                        ".$ID$_Button_Off_Over {padding: 1px; background-color: transparent;background-image: url($Location$/editor/Office_Mac/toolbarbuttoncss.off.over.gif);}\r\n" +
                        ".$ID$_Button_On_Out {padding: 1px; background-color: transparent;background-image: url($Location$/editor/Office_Mac/toolbarbuttoncss.on.out.gif);}\r\n" +
                        ".$ID$_Button_On_Over {padding: 1px; background-color: transparent;background-image: url($Location$/editor/Office_Mac/toolbarbuttoncss.on.over.gif);}\r\n" +
                        ".$ID$_Button_On_Down {padding: 1px; background-color: transparent;background-image: url($Location$/editor/Office_Mac/toolbarbuttoncss.on.over.gif);}\r\n" +
                        ".$ID$_Button_Off_Down {padding: 1px; background-color: transparent;background-image: url($Location$/editor/Office_Mac/toolbarbuttoncss.on.over.gif);}\r\n" +
                        ".$ID$_Button_On_Up {padding: 1px; background-color: transparent;background-image: url($Location$/editor/Office_Mac/toolbarbuttoncss.on.over.gif);}\r\n" +
                        ".$ID$_Button_Off_Up {padding: 1px; background-color: transparent;background-image: url($Location$/editor/Office_Mac/toolbarbuttoncss.on.over.gif);}\r\n" +
                        ".$ID$_StartTabOn {font: 10pt MS Sans Serif;padding: 1px;border-left: 1px solid #CCCCCC;border-right: 1px solid #FFFFFF;border-top: 1px solid #808080;border-bottom: 1px solid #CCCCCC;background-color: #CCCCCC;}\r\n" +
                        ".$ID$_StartTabOff {font: 10pt MS Sans Serif;padding:1px;border-left: 1px solid #CCCCCC;border-right: 1px solid #808080;border-top: 1px solid #808080;border-bottom: 1px solid #CCCCCC;background-color: #CCCCCC;}\r\n" +
                        ".$ID$_TabOn {font: 8pt MS Sans Serif;padding:1px;padding-left:5px;padding-right:5px;border-left: 1px solid #FFFFFF;border-right: 1px solid #808080;border-top: 1px solid #E0DEDD;border-bottom: 1px solid #808080;background-color: #E0DEDD;}\r\n" +
                        ".$ID$_TabOffRight {font: 8pt MS Sans Serif;padding:1px;padding-left:5px;padding-right:5px;border-left: 1px solid #808080;border-right: 1px solid #808080;border-top: 1px solid #808080;border-bottom: 1px solid #CCCCCC;background-color: #CCCCCC;}\r\n" +
                        ".$ID$_TabOffLeft {font: 8pt MS Sans Serif;padding:1px;padding-left:5px;padding-right:5px;border-left: 1px solid #808080;border-right: 1px solid #FFFFFF;border-top: 1px solid #808080;border-bottom: 1px solid #E0DEDD;background-color: #CCCCCC;}\r\n" +
                        ".$ID$_EndTab {font: 10pt MS Sans Serif;width: 100%;padding:1px;border-left: 1px solid #CCCCCC;border-right: 1px solid #CCCCCC;border-top: 1px solid #808080;border-bottom: 1px solid #CCCCCC;background-color: #CCCCCC;}\r\n" +
                        ".$ID$_AncestorArea {margin-left: 4px;}\r\n" +
                        ".$ID$_AncestorArea a {padding: 1px;margin-left: 2px;margin-right: 2px;border: 1px solid #808080;" +
                        "\tcolor: #000;font-family: arial;font-size: 11px;}\r\n" +
                        ".$ID$_AncestorArea a:link, .$ID$_AncestorArea a:visited, .$ID$_AncestorArea a:active {background-color: transparent;text-decoration: none;}\r\n" +
                        ".$ID$_AncestorArea a:hover {text-decoration: none;background-color: #316AC5;border: 1px solid #fff;color:#fff;}\r\n</style>");
                    break;
            }

            // "$ID$" is the only placeholder resolved here. The Office_Mac block also contains
            // "$Location$" in its image URLs.
            return css.ToString().Replace("$ID$", StyleID);
        }
        /// <summary>
        /// The option values are passed straight to the browser's formatBlock, fontname, fontsize,
        /// forecolor and backcolor commands by the drop-downs registered in GetScript. The
        /// empty-valued first option holds the localized caption from "$FontBar0$" to "$FontBar6$".
        /// </summary>
        protected String GetFontBar()
        {
            // All toolbar builders share one frame: an outer table with the skin's horizontal
            // background image, a start-cap image cell, an inner table that holds the controls,
            // and an end-cap image cell. Only the inner row differs between builders, and every
            // control id is "$ID$_" plus a name that GetScript repeats.
            StringBuilder FontBar = new StringBuilder();
            // The option values go to the browser commands unchanged: Paragraph options hold tag
            // names such as "<h2>", Size options hold "1" to "6", and colour options hold hex
            // values such as "#000080". Each colour option is also painted in its own colour, with
            // white text on the dark ones so the label stays readable.
            FontBar.Append("<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" background=\"$Location$/editor/$Style$/toolbar.horizontal.background.gif\">\r\n                            " +
                    "<tr>\r\n                                <td border=\"0\" unselectable=\"on\">\r\n                                    " +
                    "<img src=\"$Location$/editor/$Style$/toolbar.horizontal.start.gif\" align=\"center\" /></td>\r\n " +
                    "                               <td>\r\n                                    <table cellpadding=\"0\" cellspacing=\"0\" border=\"0\">\r\n" +
                    "                                        <tr>\r\n                                            <td style=\"padding-left: 4px;\" " +
                    "unselectable=\"on\">\r\n                                                <select id=\"$ID$_Paragraph\" tabindex=\"-1\">\r\n " +
                    "                                                   " +
                    "<option value=\"\">$FontBar0$</option>\r\n                                                    " +
                    "<option value=\"<p>\">Normal</option>\r\n                                                    " +
                    "<option value=\"<h1>\">Heading 1</option>\r\n                                                    " +
                    "<option value=\"<h2>\">Heading 2</option>\r\n                                                    " +
                    "<option value=\"<h3>\">Heading 3</option>\r\n                                                    " +
                    "<option value=\"<h4>\">Heading 4</option>\r\n                                                    " +
                    "<option value=\"<h5>\">Heading 5</option>\r\n                                                    " +
                    "<option value=\"<h6>\">Heading 6</option>\r\n                                                    " +
                    "<option value=\"<pre>\">Formatted</option>\r\n                                                    " +
                    "<option value=\"<address>\">Address</option>\r\n                                                " +
                    "</select>\r\n                                            </td>\r\n                                         " +
                    "   <td style=\"padding-left: 4px;\" unselectable=\"on\">\r\n                                                " +
                    "<select id=\"$ID$_Font\" tabindex=\"-1\">\r\n                                                  " +
                    "  <option value=\"\">$FontBar1$</option>\r\n" +
                                  "\t\t\t\t\t\t\t\t\t\t\t\t\t<option value=\"宋体\">宋体</option>\r\n" +
                                  "                                                    <option value=\"黑体\">黑体</option>\r\n" +
                                  "\t\t\t\t\t\t\t\t\t\t\t\t\t<option value=\"隶书\">隶书</option>\r\n" +
                                  "                                                    <option value=\"楷体_GB2312\">楷体_GB2312</option>\r\n" +
                                  "\t\t\t\t\t\t\t\t\t\t\t\t\t<option value=\"幼圆\">幼圆</option>\r\n" +
                                  "                                                    <option value=\"Arial\">Arial</option>\r\n " +
                    "                                                   <option value=\"Courier New\">Courier New</option>\r\n   " +
                    "                                                 <option value=\"Garamond\">Garamond</option>\r\n            " +
                    "                                        <option value=\"Georgia\">Georgia</option>\r\n                       " +
                    "                 <option value=\"Tahoma\">Tahoma</option>\r\n                                                    <option value=\"Times New Roman\">Times</option>\r\n" +
                    "                                                    <option value=\"Verdana\">Verdana</option>\r\n           " +
                    "                                     </select>\r\n                              " +
                    "              </td>\r\n                                            <td style=\"padding-left: 4px;\" unselectable=\"on\">\r\n     " +
                    "                                      <select id=\"$ID$_Size\" tabindex=\"-1\">\r\n                                                    <option value=\"\">$FontBar2$</option>\r\n   " +
                    "                                                 <option value=\"1\">1</option>\r\n                    " +
                    "                                <option value=\"2\">2</option>\r\n                                                    <option value=\"3\">3</option>\r\n                              " +
                    "                      <option value=\"4\">4</option>\r\n                                                    <option value=\"5\">5</option>\r\n                               " +
                    "                     <option value=\"6\">6</option>\r\n                                                </select>\r\n " +
                    "                                           </td>\r\n                   " +
                    "                         <td style=\"padding-left: 4px;\" unselectable=\"on\">\r\n                                                <select id=\"$ID$_Color\" tabindex=\"-1\">\r\n " +
                    "                                                   <option value=\"\">$FontBar3$</option>\r\n                        " +
                    "                            <option value=\"#000000\" style=\"background-color: Black; color: #FFFFFF;\">Black</option>\r\n   " +
                    "                                                 <option value=\"#808080\" style=\"background-color: Gray;\">Gray</option>\r\n " +
                    "                                                   <option value=\"#A9A9A9\" style=\"background-color: DarkGray;\">DarkGray</option>\r\n   " +
                    "                                                 <option value=\"#D3D3D3\" style=\"background-color: LightGrey;\">LightGray</option>\r\n" +
                    "                                                    <option value=\"#FFFFFF\" style=\"background-color: White;\">White</option>\r\n                                                    <option value=\"#7FFFD4\" style=\"background-color: Aquamarine;\">Aquamarine</option>\r\n " +
                    "                                                   <option value=\"#0000FF\" style=\"background-color: Blue;\">Blue</option>\r\n      " +
                    "                                              <option value=\"#000080\" style=\"background-color: Navy; color: #FFFFFF;\">Navy</option>\r\n        " +
                    "                                            <option value=\"#800080\" style=\"background-color: Purple; color: #FFFFFF;\">Purple</option>\r\n             " +
                    "                                       <option value=\"#FF1493\" style=\"background-color: DeepPink;\">DeepPink</option>\r\n                                                    <option value=\"#EE82EE\" style=\"background-color: Violet;\">Violet</option>\r\n         " +
                    "                                           <option value=\"#FFC0CB\" style=\"background-color: Pink;\">Pink</option>\r\n                                                    <option value=\"#006400\" style=\"background-color: DarkGreen; color: #FFFFFF;\">DarkGreen</option>\r\n " +
                    "                                               <option value=\"#008000\" style=\"background-color: Green; color: #FFFFFF;\">Green</option>\r\n              " +
                    "                                      <option value=\"#9ACD32\" style=\"background-color: YellowGreen;\">YellowGreen</option>\r\n                         " +
                    "                       <option value=\"#FFFF00\" style=\"background-color: Yellow;\">Yellow</option>\r\n                                                    <option value=\"#FFA500\" style=\"background-color: Orange;\">Orange</option>\r\n                  " +
                    "                                  <option value=\"#FF0000\" style=\"background-color: Red;\">Red</option>\r\n                       " +
                    "                             <option value=\"#A52A2A\" style=\"background-color: Brown;\">Brown</option>\r\n                                                    <option value=\"#DEB887\" style=\"background-color: BurlyWood;\">BurlyWood</option>\r\n                        " +
                    "                            <option value=\"#F5F5DC\" style=\"background-color: Beige;\">Beige</option>\r\n                                                </select>\r\n                             " +
                    "               </td>\r\n                     " +
                    "                       <td id=\"$ID$_FontForeColorPicker\" class=\"$ID$_Button_Off_Out\">\r\n                 " +
                    "                               <img src=\"$Location$/editor/$Style$/fontforecolorpicker.gif\" border=\"0\" title=\"$FontBar4$\"\r\n" +
                    "                                                    unselectable=\"on\" width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;" +
                    "\"\r\n                                                    align=\"center\" /></td>\r\n                         " +
                    "                   <td style=\"padding-left: 4px;\" unselectable=\"on\">\r\n                             " +
                    "                   <select id=\"$ID$_Highlight\" tabindex=\"-1\">\r\n                                                    " +
                    "<option value=\"\">$FontBar5$</option>\r\n                                                    " +
                    "<option value=\"#000000\" style=\"background-color: Black; color: #FFFFFF;\">Black</option>\r\n        " +
                    "                                            <option value=\"#808080\" style=\"background-color: Gray;\">Gray</option>\r\n                  " +
                    "                                  <option value=\"#A9A9A9\" style=\"background-color: DarkGray;\">DarkGray</option>\r\n                       " +
                    "                             <option value=\"#D3D3D3\" style=\"background-color: LightGrey;\">LightGray</option>\r\n                                   " +
                    "                 <option value=\"#FFFFFF\" style=\"background-color: White;\">White</option>\r\n                               " +
                    "                     <option value=\"#7FFFD4\" style=\"background-color: Aquamarine;\">Aquamarine</option>\r\n           " +
                    "                                         <option value=\"#0000FF\" style=\"background-color: Blue;\">Blue</option>\r\n                              " +
                    "                      <option value=\"#000080\" style=\"background-color: Navy; color: #FFFFFF;\">Navy</option>\r\n        " +
                    "                                            <option value=\"#800080\" style=\"background-color: Purple; color: #FFFFFF;\">Purple</option>\r\n            " +
                    "                                        <option value=\"#FF1493\" style=\"background-color: DeepPink;\">DeepPink</option>\r\n                                                    <option value=\"#EE82EE\" style=\"background-color: Violet;\">Violet</option>\r\n          " +
                    "                                          <option value=\"#FFC0CB\" style=\"background-color: Pink;\">Pink</option>\r\n                                                    <option value=\"#006400\" style=\"background-color: DarkGreen; color: #FFFFFF;\">DarkGreen</option>\r\n           " +
                    "                                         <option value=\"#008000\" style=\"background-color: Green; color: #FFFFFF;\">Green</option>\r\n              " +
                    "                                      <option value=\"#9ACD32\" style=\"background-color: YellowGreen;\">YellowGreen</option>\r\n                          " +
                    "                          <option value=\"#FFFF00\" style=\"background-color: Yellow;\">Yellow</option>\r\n                                                    <option value=\"#FFA500\" style=\"background-color: Orange;\">Orange</option>\r\n                   " +
                    "                                 <option value=\"#FF0000\" style=\"background-color: Red;\">Red</option>\r\n                       " +
                    "                             <option value=\"#A52A2A\" style=\"background-color: Brown;\">Brown</option>\r\n                                                    <option value=\"#DEB887\" style=\"background-color: BurlyWood;\">BurlyWood</option>\r\n                        " +
                    "                            <option value=\"#F5F5DC\" style=\"background-color: Beige;\">Beige</option>\r\n                                                </select>\r\n                       " +
                    "                     </td>\r\n                    " +
                    "                        <td id=\"$ID$_FontBackColorPicker\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/fontbackcolorpicker.gif\" border=\"0\" title=\"$FontBar6$\"\r\n                                                   " +
                    " unselectable=\"on\" width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\"\r\n                                                   " +
                    " align=\"center\" /></td>\r\n                                        </tr>\r\n                                    </table>\r\n                             " +
                    "   </td>\r\n                                <td>\r\n                                    " +
                    "<img src=\"$Location$/editor/$Style$/toolbar.horizontal.end.gif\" border=\"0\" unselectable=\"on\" align=\"center\" /></td>\r\n                            </tr>\r\n                        </table>");
            // Tokens "$FontBar0$", "$FontBar1$", "$FontBar2$", "$FontBar3$" and "$FontBar5$" are
            // the captions of the five selects, while "$FontBar4$" and "$FontBar6$" are the titles
            // of the two colour-picker images. The row order of LanguageText.FontBar therefore
            // follows the markup, not the kind of control.
            string ReTxt = FontBar.ToString();
            // LanguageText.FontBar needs at least seven rows, one per "$FontBar0$" to "$FontBar6$"
            // token in this template.
            ReTxt = GetReplacedText(ReTxt, LanguageText.FontBar);
            return ReTxt;
        }
        /// <summary>
        /// Seven text-formatting buttons, Bold, Italic, Underline, StrikeThrough, SuperScript,
        /// SubScript and RemoveAllFormatting, titled by "$FontBar0$" to "$FontBar6$" in that order.
        /// LanguageText.CommStyleBar needs seven rows in the same order, and the cell ids must
        /// match the entries GetScript writes when CommStyleBar is true.
        /// </summary>
        public String GetCommStyleBar()
        {
            StringBuilder CommStyleBar = new StringBuilder();
            CommStyleBar.Append("<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" background=\"$Location$/editor/$Style$/toolbar.horizontal.background.gif\">\r\n                            " +
                    "<tr>\r\n                                <td border=\"0\" unselectable=\"on\">\r\n                                    " +
                    "<img src=\"$Location$/editor/$Style$/toolbar.horizontal.start.gif\" align=\"center\" /></td>\r\n  " +
                    "                              <td>\r\n                                    <table cellpadding=\"0\" cellspacing=\"0\" border=\"0\">\r\n                   " +
                    "                     <tr>\r\n                   " +
                    "                         <td id=\"$ID$_Bold\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/bold.gif\" border=\"0\" title=\"$FontBar0$\" unselectable=\"on\" width=\"21\"\r\n                                                   " +
                    " height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n                        " +
                    "    <td id=\"$ID$_Italic\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/italic.gif\" border=\"0\" title=\"$FontBar1$\" unselectable=\"on\" width=\"21\"\r\n                                               " +
                    "     height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n              " +
                    "              <td id=\"$ID$_Underline\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/underline.gif\" border=\"0\" title=\"$FontBar2$\" unselectable=\"on\"\r\n     " +
                    "                                               width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n           " +
                    "                                 <td id=\"$ID$_StrikeThrough\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/strikethrough.gif\" border=\"0\" title=\"$FontBar3$\" unselectable=\"on\"\r\n      " +
                    "                                              width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n         " +
                    "                                   <td id=\"$ID$_SuperScript\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/superscript.gif\" border=\"0\" title=\"$FontBar4$\" unselectable=\"on\"\r\n         " +
                    "                                           width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n         " +
                    "                                   <td id=\"$ID$_SubScript\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/subscript.gif\" border=\"0\" title=\"$FontBar5$\" unselectable=\"on\"\r\n     " +
                    "                                               width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n      " +
                    "                                      <td id=\"$ID$_RemoveAllFormatting\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/removeformat.gif\" border=\"0\" title=\"$FontBar6$\" unselectable=\"on\"\r\n   " +
                    "                                             width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n       " +
                    "                             </tr>\r\n                                    </table>\r\n                                </td>\r\n                               " +
                    " <td>\r\n                                    <img src=\"$Location$/editor/$Style$/toolbar.horizontal.end.gif\" border=\"0\" unselectable=\"on\" align=\"center\" /></td>\r\n                            " +
                    "</tr>\r\n                        </table>");
            // Every builder reuses the "$FontBar" prefix for its tokens. The text table passed
            // here, not the token name, decides which captions fill them.
            return GetReplacedText(CommStyleBar.ToString(), LanguageText.CommStyleBar);
        }
        /// <summary>
        /// This template uses tokens up to "$FontBar10$", so LanguageText.SnapBar needs eleven
        /// rows.
        /// </summary>
        public String GetSnapBar()
        {
            // Eleven buttons in three groups split by separator images: four alignment buttons,
            // four list and indent buttons, then CreateLink, Unlink and InsertImage. Cell order
            // sets token order, so "$FontBar1$" titles JustifyRight and "$FontBar2$" titles
            // JustifyCenter, and the rows of LanguageText.SnapBar must follow that order.
            StringBuilder SnapBar = new StringBuilder();
            SnapBar.Append("<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" background=\"$Location$/editor/$Style$/toolbar.horizontal.background.gif\">\r\n                 " +
                    "           <tr>\r\n                                <td border=\"0\" unselectable=\"on\">\r\n                                    <img src=\"$Location$/editor/$Style$/toolbar.horizontal.start.gif\" align=\"center\" /></td>\r\n     " +
                    "                           <td>\r\n                                    <table cellpadding=\"0\" cellspacing=\"0\" border=\"0\">\r\n                                        <tr>\r\n                                            <td id=\"$ID$_JustifyLeft\" class=\"$ID$_Button_Off_Out\">\r\n" +
                    "                                                <img src=\"$Location$/editor/$Style$/justifyleft.gif\" border=\"0\" title=\"$FontBar0$\" unselectable=\"on\"\r\n                                               " +
                    "     width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n         " +
                    "                                   <td id=\"$ID$_JustifyRight\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/justifyright.gif\" border=\"0\" title=\"$FontBar1$\" unselectable=\"on\"\r\n" +
                    "                                                    width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n       " +
                    "                                     <td id=\"$ID$_JustifyCenter\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/justifycenter.gif\" border=\"0\" title=\"$FontBar2$\" unselectable=\"on\"\r\n" +
                    "                                                    width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n     " +
                    "                                       <td id=\"$ID$_JustifyFull\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/justifyfull.gif\" border=\"0\" title=\"$FontBar3$\" unselectable=\"on\"\r\n        " +
                    "                                            width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n                       " +
                    "                 <td>\r\n                                                <img src=\"$Location$/editor/$Style$/separator.horizontal.gif\" border=\"0\" unselectable=\"on\"></td>\r\n                                   " +
                    "         <td id=\"$ID$_BulletedList\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/bulletedlist.gif\" border=\"0\" title=\"$FontBar4$\" unselectable=\"on\"\r\n   " +
                    "                                                 width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n      " +
                    "                                      <td id=\"$ID$_NumberedList\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/numberedlist.gif\" border=\"0\" title=\"$FontBar5$\" unselectable=\"on\"\r\n " +
                    "                                                   width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n   " +
                    "                                     <td id=\"$ID$_Indent\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/indent.gif\" border=\"0\" title=\"$FontBar6$\" unselectable=\"on\" width=\"21\"\r\n                                                   " +
                    " height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n                   " +
                    "                         <td id=\"$ID$_Outdent\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/outdent.gif\" border=\"0\" title=\"$FontBar7$\" unselectable=\"on\" width=\"21\"\r\n   " +
                    "                                                 height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n      " +
                    "                                      <td>\r\n                                                <img src=\"$Location$/editor/$Style$/separator.horizontal.gif\" border=\"0\" unselectable=\"on\"></td>\r\n                    " +
                    "                        <td id=\"$ID$_CreateLink\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/createlink.gif\" border=\"0\" title=\"$FontBar8$\" unselectable=\"on\"\r\n        " +
                    "                                            width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n        " +
                    "                                  <td id=\"$ID$_Unlink\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/unlink.gif\" border=\"0\" title=\"$FontBar9$\" unselectable=\"on\"\r\n     " +
                    "                                               width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n      " +
                    "                                      <td id=\"$ID$_InsertImage\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/insertimage.gif\" border=\"0\" title=\"$FontBar10$\" unselectable=\"on\"\r\n " +
                    "                                                   width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n   " +
                    "                                 </tr>\r\n                                    </table>\r\n                                </td>\r\n     " +
                    "                           <td>\r\n                                    <img src=\"$Location$/editor/$Style$/toolbar.horizontal.end.gif\" border=\"0\" unselectable=\"on\" align=\"center\" /></td>\r\n               " +
                    "         </tr>\r\n                        </table>");
            return GetReplacedText(SnapBar.ToString(), LanguageText.SnapBar);
        }
        /// <summary>
        /// Seven buttons: Cut, Copy, Paste and Delete, a separator, then Undo, Redo and Print,
        /// titled by "$FontBar0$" to "$FontBar6$" in that order. LanguageText.OptionBar needs seven
        /// rows.
        /// </summary>
        public String GetOptionBar()
        {
            StringBuilder OptionBar = new StringBuilder();
            OptionBar.Append("<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" background=\"$Location$/editor/$Style$/toolbar.horizontal.background.gif\">\r\n     " +
                    "                       <tr>\r\n                                <td border=\"0\" unselectable=\"on\">\r\n                                    <img src=\"$Location$/editor/$Style$/toolbar.horizontal.start.gif\" align=\"center\" /></td>\r\n" +
                    "                                <td>\r\n                                    <table cellpadding=\"0\" cellspacing=\"0\" border=\"0\">\r\n                                        <tr>\r\n               " +
                    "                             <td id=\"$ID$_Cut\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/cut.gif\" border=\"0\" title=\"$FontBar0$\" unselectable=\"on\" width=\"21\"\r\n     " +
                    "                                               height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n                    " +
                    "        <td id=\"$ID$_Copy\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/copy.gif\" border=\"0\" title=\"$FontBar1$\" unselectable=\"on\" width=\"21\"\r\n    " +
                    "                                                height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n                             " +
                    "               <td id=\"$ID$_Paste\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/paste.gif\" border=\"0\" title=\"$FontBar2$\" unselectable=\"on\" width=\"21\"\r\n             " +
                    "                                       height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n                             " +
                    "               <td id=\"$ID$_Delete\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/delete.gif\" border=\"0\" title=\"$FontBar3$\" unselectable=\"on\" width=\"21\"\r\n       " +
                    "                                             height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n                             " +
                    "               <td>\r\n                                                <img src=\"$Location$/editor/$Style$/separator.horizontal.gif\" border=\"0\" unselectable=\"on\"></td>\r\n                               " +
                    "             <td id=\"$ID$_Undo\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/undo.gif\" border=\"0\" title=\"$FontBar4$\" unselectable=\"on\" width=\"21\"\r\n                                               " +
                    "     height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n                                            <td id=\"$ID$_Redo\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/redo.gif\" border=\"0\" title=\"$FontBar5$\" unselectable=\"on\" width=\"21\"\r\n                                                   " +
                    " height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n                      " +
                    "      <td id=\"$ID$_Print\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/print.gif\" border=\"0\" title=\"$FontBar6$\" unselectable=\"on\" width=\"21\"\r\n" +
                    "                                             height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n                             " +
                    "               </tr>\r\n                                    </table>\r\n                                </td>\r\n                                <td>\r\n                                    " +
                    "<img src=\"$Location$/editor/$Style$/toolbar.horizontal.end.gif\" border=\"0\" unselectable=\"on\" align=\"center\" /></td>\r\n                            </tr>\r\n       " +
                    "                 </table>");
            // In GetScript, Cut, Copy, Paste and Print are registered with true as the fifth
            // FTB_Button argument, while Delete, Undo and Redo get false, and only Undo and Redo
            // have an update callback.
            return GetReplacedText(OptionBar.ToString(), LanguageText.OptionBar);
        }
        /// <summary>
        /// The symbol values are double-encoded ("&amp;amp;#8364;"). The option value therefore
        /// reaches InsertHtml as a character reference such as "&amp;#8364;", while the option
        /// label shows the character itself. The two hidden cells keep the StylesMenu and
        /// InsertHtml lists in the page, because GetScript registers them whenever SpecialCharBar
        /// is on.
        /// </summary>
        public String GetSpecialCharBar()
        {
            // Three selects take tokens 0 to 2 as their empty-valued first options: SymbolsMenu,
            // the hidden StylesMenu and the hidden InsertHtml list, so LanguageText.SpecialCharBar
            // needs three rows. SymbolsMenu is the only visible list; the InsertHtml list has two
            // entries but stays hidden.
            StringBuilder SpecialCharBar = new StringBuilder();
            SpecialCharBar.Append("<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" background=\"$Location$/editor/$Style$/toolbar.horizontal.background.gif\">\r\n   " +
     "                         <tr>\r\n                                <td border=\"0\" unselectable=\"on\">\r\n                                    <img src=\"$Location$/editor/$Style$/toolbar.horizontal.start.gif\" align=\"center\" /></td>\r\n" +
                    "                                <td>\r\n                                    <table cellpadding=\"0\" cellspacing=\"0\" border=\"0\">\r\n                                        <tr>\r\n               " +
                    "                             <td style=\"padding-left: 4px;\" unselectable=\"on\">\r\n                                                <select id=\"$ID$_SymbolsMenu\" tabindex=\"-1\">\r\n " +
                    "                                                   <option value=\"\">$FontBar0$</option>\r\n                                                    <option value=\"&amp;#8364;\">&#8364;</option>\r\n " +
                    "                                                   <option value=\"&amp;#162;\">&#162;</option>\r\n               " +
                    "                                     <option value=\"&amp;#163;\">&#163;</option>\r\n                                                    " +
                    "<option value=\"&amp;#165;\">&#165;</option>\r\n                                                    " +
                    "<option value=\"&amp;#167;\">&#167;</option>\r\n                                                    " +
                    "<option value=\"&amp;#191;\">&#191;</option>\r\n                                                    " +
                    "<option value=\"&amp;#161\">&#161</option>\r\n                       " +
                    "                             <option value=\"&amp;#169;\">&#169;</option>\r\n                                                    " +
                    "<option value=\"&amp;#174;\">&#174;</option>\r\n                                                    " +
                    "<option value=\"&amp;#8482;\">&#8482;</option>\r\n                    " +
                    "                                <option value=\"-\">-</option>\r\n                                                    " +
                    "<option value=\"&amp;#8211;\">&#8211;</option>\r\n                   " +
                    "                                 <option value=\"&amp;#8212;\">&#8212;</option>\r\n                                                    " +
                    "<option value=\"&amp;#8216;\">&#8216;</option>\r\n                                                    " +
                    "<option value=\"&amp;#8217;\">&#8217;</option>\r\n                                                    " +
                    "<option value=\"&amp;#8220;\">&#8220;</option>\r\n                                                    " +
                    "<option value=\"&amp;#8221;\">&#8221;</option>\r\n                                                    " +
                    "<option value=\"&amp;#225;\">&#225;</option>\r\n                                                    " +
                    "<option value=\"&amp;#233;\">&#233;</option>\r\n                                                    " +
                    "<option value=\"&amp;#237;\">&#237;</option>\r\n                                                    " +
                    "<option value=\"&amp;#239;\">&#239;</option>\r\n                          " +
                    "                          <option value=\"&amp;#241;\">&#241;</option>\r\n                                                    " +
                    "<option value=\"&amp;#243;\">&#243;</option>\r\n                                                    " +
                    "<option value=\"&amp;#176;\">&#176;</option>\r\n                                                    " +
                    "<option value=\"&amp;#183;\">&#183;</option>\r\n                                                    " +
                    "<option value=\"&amp;#171;\">&#171;</option>\r\n                          " +
                    "                          <option value=\"&amp;#187;\">&#187;</option>\r\n                                                    " +
                    "<option value=\"&amp;#188;\">&#188;</option>\r\n                                                    " +
                    "<option value=\"&amp;#189;\">&#189;</option>\r\n                                                    " +
                    "<option value=\"&amp;#190;\">&#190;</option>\r\n                                                    " +
                    "<option value=\"&amp;#185;\">&#185;</option>\r\n                                                    <option value=\"&amp;#178;\">&#178;</option>\r\n                                                    " +
                    "<option value=\"&amp;#179;\">&#179;</option>\r\n                       " +
                    "                             <option value=\"&amp;#247;\">&#247;</option>\r\n                                                    " +
                    "<option value=\"&amp;#177;\">&#177;</option>\r\n                      " +
                    "                              <option value=\"&amp;#215;\">&#215;</option>\r\n                                                </select>\r\n      " +
                    "                                      </td>\r\n                                            <td style=\"display:none;padding-left: 4px;\" unselectable=\"on\">\r\n        " +
                    "                                        <select id=\"$ID$_StylesMenu\" tabindex=\"-1\">\r\n                              " +
                    "                      <option value=\"\">$FontBar1$</option>\r\n                   " +
                    "                             </select>\r\n                                            </td>\r\n                                            " +
                    "<td style=\"display:none;padding-left: 4px;\" unselectable=\"on\">\r\n" +
                    "                                                <select id=\"$ID$_InsertHtml\" tabindex=\"-1\">\r\n" +
                    "                                                    <option value=\"\">$FontBar2$</option>\r\n" +
                    "                                                    <option value=\"&lt;h1&gt;FTB 3.0 rules&lt;/h3&gt;\">HTML 1</option>\r\n" +
                    "                                                    <option value=\".:/Sweet\\:.\">Logo</option>\r\n" +
                    "  " +
                    "                                              </select>\r\n " +
                    "                                           </td>\r\n                                        </tr>\r\n                                    " +
                    "</table>\r\n                                </td>\r\n                                <td>\r\n                                    " +
                    "<img src=\"$Location$/editor/$Style$/toolbar.horizontal.end.gif\" border=\"0\" unselectable=\"on\" align=\"center\" /></td>\r\n                            " +
                    "</tr>\r\n                        </table>");
            return GetReplacedText(SpecialCharBar.ToString(), LanguageText.SpecialCharBar);
        }
        /// <summary>
        /// Three buttons, InsertRule, InsertDate and InsertTime, titled by "$FontBar0$" to
        /// "$FontBar2$". GetScript registers them only when InsertBar is true, and
        /// LanguageText.InsertBar needs three rows.
        /// </summary>
        public String GetInsertBar()
        {
            StringBuilder InsertBar = new StringBuilder();
            InsertBar.Append("<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" background=\"$Location$/editor/$Style$/toolbar.horizontal.background.gif\">\r\n   " +
                    "                         <tr>\r\n                                <td border=\"0\" unselectable=\"on\">\r\n                                    <img src=\"$Location$/editor/$Style$/toolbar.horizontal.start.gif\" align=\"center\" /></td>\r\n" +
                    "                                <td>\r\n                                    <table cellpadding=\"0\" cellspacing=\"0\" border=\"0\">\r\n                                        <tr>\r\n               " +
                    "                             <td id=\"$ID$_InsertRule\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/insertrule.gif\" border=\"0\" title=\"$FontBar0$\" unselectable=\"on\"\r\n     " +
                    "                                               width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n  " +
                    "                                          <td id=\"$ID$_InsertDate\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/insertdate.gif\" border=\"0\" title=\"$FontBar1$\" unselectable=\"on\"\r\n" +
                    "                                                    width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n   " +
                    "                                         <td id=\"$ID$_InsertTime\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/inserttime.gif\" border=\"0\" title=\"$FontBar2$\" unselectable=\"on\"\r\n " +
                    "                                                   width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n   " +
                    "                                 </tr>\r\n                                    </table>\r\n                                </td>\r\n                               " +
                    " <td>\r\n                                    <img src=\"$Location$/editor/$Style$/toolbar.horizontal.end.gif\" border=\"0\" unselectable=\"on\" align=\"center\" /></td>\r\n                            " +
                    "</tr>\r\n                        </table>");
            return GetReplacedText(InsertBar.ToString(), LanguageText.InsertBar);
        }
        /// <summary>
        /// Eight buttons in three groups: InsertTable and EditTable, three row buttons, then three
        /// column buttons, split by two separator images and titled by "$FontBar0$" to "$FontBar7$"
        /// in cell order. LanguageText.TableBar needs eight rows.
        /// </summary>
        public String GetTableBar()
        {
            StringBuilder TableBar = new StringBuilder();
            TableBar.Append("<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" background=\"$Location$/editor/$Style$/toolbar.horizontal.background.gif\">\r\n     " +
                    "                       <tr>\r\n                                <td border=\"0\" unselectable=\"on\">\r\n                                    <img src=\"$Location$/editor/$Style$/toolbar.horizontal.start.gif\" align=\"center\" /></td>\r\n" +
                    "                                <td>\r\n                                    <table cellpadding=\"0\" cellspacing=\"0\" border=\"0\">\r\n                                        <tr>\r\n               " +
                    "                             <td id=\"$ID$_InsertTable\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/inserttable.gif\" border=\"0\" title=\"$FontBar0$\" unselectable=\"on\"\r\n     " +
                    "                                               width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n " +
                    "                                           <td id=\"$ID$_EditTable\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/edittable.gif\" border=\"0\" title=\"$FontBar1$\" unselectable=\"on\"\r\n" +
                    "                                                    width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n   " +
                    "                                         <td>\r\n                                                <img src=\"$Location$/editor/$Style$/separator.horizontal.gif\" border=\"0\" unselectable=\"on\"></td>\r\n                     " +
                    "                           <td id=\"$ID$_InsertTableRowAfter\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/inserttablerowafter.gif\" border=\"0\" title=\"$FontBar2$\"\r\n                            " +
                    "                                        unselectable=\"on\" width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\"\r\n                      " +
                    "                                  align=\"center\" /></td>\r\n                        " +
                    "                    <td id=\"$ID$_InsertTableRowBefore\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/inserttablerowbefore.gif\" border=\"0\" title=\"$FontBar3$\"\r\n                         " +
                    "                           unselectable=\"on\" width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\"\r\n                         " +
                    "                       align=\"center\" /></td>\r\n                                            <td id=\"$ID$_DeleteTableRow\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/deletetablerow.gif\" border=\"0\" title=\"$FontBar4$\" unselectable=\"on\"\r\n" +
                    "                                                    width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n" +
                    "                                            <td>\r\n                                                <img src=\"$Location$/editor/$Style$/separator.horizontal.gif\" border=\"0\" unselectable=\"on\"></td>\r\n       " +
                    "                                     <td id=\"$ID$_InsertTableColumnAfter\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/inserttablecolumnafter.gif\" border=\"0\" title=\"$FontBar5$\"\r\n                 " +
                    "                               unselectable=\"on\" width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\"\r\n                      " +
                    "                          align=\"center\" /></td>\r\n                         " +
                    "                   <td id=\"$ID$_InsertTableColumnBefore\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/inserttablecolumnbefore.gif\" border=\"0\" title=\"$FontBar6$\"\r\n" +
                    "                                                    unselectable=\"on\" width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\"\r\n" +
                    "                                                    align=\"center\" /></td>\r\n                " +
                    "                            <td id=\"$ID$_DeleteTableColumn\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/deletetablecolumn.gif\" border=\"0\" title=\"$FontBar7$\" unselectable=\"on\"\r\n" +
                    "                                                    width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n" +
                    "                                        </tr>\r\n                                    </table>\r\n                                </td>\r\n       " +
                    "                         <td>\r\n                                    <img src=\"$Location$/editor/$Style$/toolbar.horizontal.end.gif\" border=\"0\" unselectable=\"on\" align=\"center\" /></td>\r\n            " +
                    "                </tr>\r\n                        </table>");
            return GetReplacedText(TableBar.ToString(), LanguageText.TableBar);
        }
        /// <summary>
        /// The form-field buttons are enabled on the client only while the caret is inside a form,
        /// except InsertForm (see the IsInForm callbacks in GetScript).
        /// </summary>
        public String GetFormBar()
        {
            // Seven buttons, InsertForm, InsertTextBox, InsertTextArea, InsertRadioButton,
            // InsertCheckBox, InsertDropDownList and InsertButton, titled by "$FontBar0$" to
            // "$FontBar6$". LanguageText.FormBar needs seven rows in that order.
            StringBuilder FormBa = new StringBuilder();

            // This template starts with a leading space, unlike the other toolbars.
            FormBa.Append(" <table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" background=\"$Location$/editor/$Style$/toolbar.horizontal.background.gif\">\r\n   " +
                    "                         <tr>\r\n                                <td border=\"0\" unselectable=\"on\">\r\n                                    <img src=\"$Location$/editor/$Style$/toolbar.horizontal.start.gif\" align=\"center\" /></td>\r\n" +
                    "                                <td>\r\n                                    <table cellpadding=\"0\" cellspacing=\"0\" border=\"0\">\r\n                                        <tr>\r\n               " +
                    "                             <td id=\"$ID$_InsertForm\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/insertform.gif\" border=\"0\" title=\"$FontBar0$\" unselectable=\"on\"\r\n     " +
                    "                                               width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n " +
                    "                                           <td id=\"$ID$_InsertTextBox\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/inserttextbox.gif\" border=\"0\" title=\"$FontBar1$\" unselectable=\"on\"\r\n " +
                    "                                                   width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n   " +
                    "                                 <td id=\"$ID$_InsertTextArea\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/inserttextarea.gif\" border=\"0\" title=\"$FontBar2$\" unselectable=\"on\"\r\n      " +
                    "                                              width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n         " +
                    "                                   <td id=\"$ID$_InsertRadioButton\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/insertradiobutton.gif\" border=\"0\" title=\"$FontBar3$\"\r\n                   " +
                    "                                 unselectable=\"on\" width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\"\r\n                         " +
                    "                       align=\"center\" /></td>\r\n                                            " +
                    "<td id=\"$ID$_InsertCheckBox\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/insertcheckbox.gif\" border=\"0\" title=\"$FontBar4$\" unselectable=\"on\"\r\n" +
                    "                                                    width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n" +
                    "                                            <td id=\"$ID$_InsertDropDownList\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/insertdropdownlist.gif\" border=\"0\" title=\"$FontBar5$\" unselectable=\"on\"\r\n" +
                    "                                                    width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n" +
                    "                                            <td id=\"$ID$_InsertButton\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/insertbutton.gif\" border=\"0\" title=\"$FontBar6$\" unselectable=\"on\"\r\n" +
                    "                                                    width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n" +
                    "                                        </tr>\r\n                                    </table>\r\n                                </td>\r\n" +
                    "                                <td>\r\n                                    <img src=\"$Location$/editor/$Style$/toolbar.horizontal.end.gif\" border=\"0\" unselectable=\"on\" align=\"center\" /></td>\r\n                            </tr>\r\n                        </table>");
            return GetReplacedText(FormBa.ToString(), LanguageText.FormBar);
        }
        /// <summary>
        /// The markup is rendered only when OtherOptionBar is true, but its buttons are registered
        /// in GetScript in every case.
        /// </summary>
        public String GetOtherOptionBar()
        {
            // Six buttons, InsertImageFromGallery, Preview, SelectAll, WordClean, EditStyle and
            // NetSpell, titled by "$FontBar0$" to "$FontBar5$". LanguageText.OtherOptionBar needs
            // six rows.
            StringBuilder OtherOptionBar = new StringBuilder();
            OtherOptionBar.Append("<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" background=\"$Location$/editor/$Style$/toolbar.horizontal.background.gif\">\r\n                            <tr>\r\n" +
                    "                                <td border=\"0\" unselectable=\"on\">\r\n                                    <img src=\"$Location$/editor/$Style$/toolbar.horizontal.start.gif\" align=\"center\" /></td>\r\n" +
                    "                                <td>\r\n                                    <table cellpadding=\"0\" cellspacing=\"0\" border=\"0\">\r\n                                        <tr>\r\n" +
                    "                                            <td id=\"$ID$_InsertImageFromGallery\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/insertimagefromgallery.gif\" border=\"0\" title=\"$FontBar0$\"\r\n" +
                    "                                                    unselectable=\"on\" width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\"\r\n                      " +
                    "                              align=\"center\" /></td>\r\n                 " +
                    "                               <td id=\"$ID$_Preview\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/preview.gif\" border=\"0\" title=\"$FontBar1$\" unselectable=\"on\"\r\n" +
                    "                                                    width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n" +
                    "                                            <td id=\"$ID$_SelectAll\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/selectall.gif\" border=\"0\" title=\"$FontBar2$\" unselectable=\"on\"\r\n" +
                    "                                                    width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n" +
                    "                                            <td id=\"$ID$_WordClean\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/wordclean.gif\" border=\"0\" title=\"$FontBar3$\" unselectable=\"on\"\r\n" +
                    "                                                    width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n" +
                    "                                            <td id=\"$ID$_EditStyle\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/editstyle.gif\" border=\"0\" title=\"$FontBar4$\"\r\n                            " +
                    "                                        unselectable=\"on\" width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\"\r\n                          " +
                    "                                  align=\"center\" /></td>\r\n                                            <td id=\"$ID$_NetSpell\" class=\"$ID$_Button_Off_Out\">\r\n                                                <img src=\"$Location$/editor/$Style$/netspell.gif\" border=\"0\" title=\"$FontBar5$\" unselectable=\"on\"\r\n " +
                    "                                                   width=\"21\" height=\"20\" tabindex=\"-1\" style=\"margin: 0px; padding: 0px;\" align=\"center\" /></td>\r\n  " +
                    "                                  </tr>\r\n                                    </table>\r\n                                </td>\r\n" +
                    "                                <td>\r\n                                    <img src=\"$Location$/editor/$Style$/toolbar.horizontal.end.gif\" border=\"0\" unselectable=\"on\" align=\"center\" /></td>\r\n " +
                    "                           </tr>\r\n                        </table>");
            return GetReplacedText(OtherOptionBar.ToString(), LanguageText.OtherOptionBar);

        }
        /// <summary>
        /// Builds the outer table, the enabled toolbars, the design iframe, the HTML textarea, the
        /// preview pane and the mode tabs. Element ids and CSS classes are prefixed with StyleID
        /// through "$ID$".
        /// </summary>
        public String GetEditor()
        {
            // Built in one pass: the outer table, the toolbar area, one Append for the panes and
            // tabs, and token replacement at the end. The two mode-tab captions are literal text
            // in that Append, not "$FontBar" tokens, so they do not change with Language.
            StringBuilder sb = new StringBuilder();
            // The outer table uses the _OuterTable class from GetCss, which sets the skin's
            // background colour behind the toolbars, the panes and the tab row.
            sb.Append("<table cellpadding=\"2\" cellspacing=\"0\" class=\"$ID$_OuterTable\">\r\n" +
            "    <tr>\r\n" +
            "        <td>\r\n" +
            "            <div>\r\n" +
            "                <div id=\"$ID$_toolbarArea\" style=\"padding-bottom: 2px; clear: both;\">");
            // Toolbars appear in this fixed order. Each one is wrapped in a div with the floated
            // Toolbar class, so they wrap onto new lines when Width is too small.
            if (FontBar) sb.Append("<div class=\"$ID$_Toolbar\">" + GetFontBar() + "</div>");
            // Each toolbar builder has already run GetReplacedText, which resolves its "$ID$" and
            // "$Location$" tokens. The Replace calls at the end of this method therefore act on
            // this method's own frame, pane and tab markup, and Render replaces the "$Style$"
            // tokens left in the toolbars and the "$Location$" tokens in the tab images.
            if (CommStyleBar) sb.Append("<div class=\"$ID$_Toolbar\">" + GetCommStyleBar() + "</div>");
            if (SnapBar) sb.Append("<div class=\"$ID$_Toolbar\">" + GetSnapBar() + "</div>");
            if (OptionBar) sb.Append("<div class=\"$ID$_Toolbar\">" + GetOptionBar() + "</div>");
            if (SpecialCharBar) sb.Append("<div class=\"$ID$_Toolbar\">" + GetSpecialCharBar() + "</div>");
            if (InsertBar) sb.Append("<div class=\"$ID$_Toolbar\">" + GetInsertBar() + "</div>");
            if (TableBar) sb.Append("<div class=\"$ID$_Toolbar\">" + GetTableBar() + "</div>");
            if (FormBar) sb.Append("<div class=\"$ID$_Toolbar\">" + GetFormBar() + "</div>");
            // With all nine flags false, the toolbar area is an empty div and only the panes and
            // tabs render. After the toolbars, the textarea receives Text through
            // HttpUtility.HtmlEncode, so "<b>" is written as "&lt;b&gt;" and shows as source; that
            // read of Text also applies any posted value first.
            if (OtherOptionBar) sb.Append("<div class=\"$ID$_Toolbar\">" + GetOtherOptionBar() + "</div>");

            // The textarea is named with ClientID, which is the key that LoadPostData,
            // LoadViewState and the Text getter read from the posted form. If the name changes,
            // posted content is no longer picked up.
            sb.Append("\r\n                </div>\r\n                <div id=\"$ID$_designEditorArea\" style=\"clear: both; padding-top: 1px;\">\r\n                    <iframe id=\"$ID$_designEditor\" style=\"padding: 0px; width: $Width$px;" +
            "height: $Height$px;\" src=\"about:blank\" class=\"$ID$_DesignBox\">\r\n                    </iframe>\r\n                </div>\r\n                " +
            "<div id=\"$ID$_htmlEditorArea\" style=\"clear: both; display: none;\r\n                    padding-bottom: 1px;\">\r\n                    " +
            "<textarea id=\"$ID$\" name=\"$ClientID$\" style=\"padding: 0px; width: $Width$px; height: $Height$px;\" class=\"$ID$_HtmlBox\">" + HttpUtility.HtmlEncode(Text) + "</textarea> \r\n" +
            "</div>\r\n" +
            "<div id=\"$ID$_previewPaneArea\" style=\"clear: both; display: none;\r\n    padding-bottom: 1px;\">\r\n    " +
            "<iframe id=\"$ID$_previewPane\" style=\"padding: 0px; width: 598px;\r\n        height: 349px\" src=\"about:blank\" class=\"$ID$_DesignBox\">\r\n    " +
            "</iframe>\r\n" +
            "</div>\r\n" +
            "<div style=\"clear: both; padding-top: 2px;\">\r\n    " +
            "<table cellpadding=\"0\" cellspacing=\"0\" border=\"0\" style=\"border-collapse: collapse;\r\n        cursor: default;\">\r\n        " +
            "<tr id=\"$ID$_TabRow\">\r\n            <td class=\"$ID$_StartTabOn\">\r\n                &nbsp;\r\n            </td>\r\n            " +
            "<td class=\"$ID$_TabOn\" style=\"cursor: default\" id=\"$ID$_designModeTab\"\r\n                unselectable=\"on\">\r\n                <nobr>\r\n                    " +
            "<img unselectable=\"on\" src=\"$Location$/editor/$Style$/mode.design.gif\" align=\"absmiddle\" width=\"21\"\r\n                        height=\"20\">&nbsp;编辑模式</nobr>\r\n" +
            "            </td>\r\n            <td class=\"$ID$_TabOffRight\" style=\"cursor: default\" id=\"$ID$_htmlModeTab\"\r\n                unselectable=\"on\">\r\n                <nobr>\r\n                    " +
            "<img unselectable=\"on\" src=\"$Location$/editor/$Style$/mode.html.gif\" align=\"absmiddle\" width=\"21\"\r\n                        height=\"20\">&nbsp;代码模式</nobr>\r\n            </td>\r\n            <td class=\"$ID$_EndTab\">\r\n                " +
            "<div id=\"$ID$_AncestorArea\" class=\"$ID$_AncestorArea\">\r\n                </div>\r\n            </td>\r\n        </tr>\r\n    " +
            "</table>\r\n</div>\r\n</div>\r\n</td>\r\n</tr>\r\n</table>\r\n");

            // "$ID$" is replaced before "$ClientID$". That is harmless because "$ClientID$" does
            // not contain the substring "$ID$". If StyleID is set to something other than
            // ClientID, the element ids follow StyleID while the posted field name stays ClientID.
            return sb.ToString().Replace("$ID$", StyleID).Replace("$Height$", Height.ToString()).Replace("$Width$", Width.ToString())
                .Replace("$ClientID$",this.ClientID);

        }

        /// <summary>
        /// Builds the client start-up call. The FTB_Button entries must match the "$ID$_" cell ids
        /// rendered by GetEditor, and a bar's buttons are listed only when its flag is true,
        /// mirroring the markup.
        /// </summary>
        public String GetScript()
        {
            // Builds a single call to new FTB_FreeTextBox with positional arguments: the id, the
            // language, the height and width, two boolean flags, the button array, the drop-down
            // array, four FTB_ constants, null, three empty strings, the ftb.imagegallery.aspx
            // URL, RootPath, another flag, and 21 and 20, the same numbers as the button images'
            // width and height. The call runs on window load and only if FTB_AddEvent exists.
            StringBuilder sb = new StringBuilder();
            // The two colour-picker buttons are always registered, even when FontBar is false and
            // their cells are not rendered.
            sb.Append("<script language=\"JavaScript\">\r\nif (window.FTB_AddEvent) { \r\n\tFTB_AddEvent(window,'load',function () {\r\n\r\n\t\tFTB_API['$ID$'] = new FTB_FreeTextBox('$ID$',\r\n\t\t\t\t\t" +
                        "$Language$,\r\n\t\t            $Height$,\r\n\t\t            $Width$,\r\n\t\t\t\t\ttrue,\r\n\t\t\t\t\tfalse,\r\n\t\t\t\t\tnew " +
                        "Array(\r\n\t\t\t\t\t\tnew FTB_Button('$ID$_FontForeColorPicker','',function() { this.ftb.FontForeColorPicker(); },null,false,null),\r\n\t\t\tnew FTB_Button('$ID$_FontBackColorPicker','',function() { this.ftb.FontBackColorPicker(); },null,false,null),");
                        // Each optional block ends with a trailing comma. This works only because
                        // the unconditional block appended after them ends the array without one.
                        // Any new block must keep that shape.
                        if (CommStyleBar)sb.Append("new FTB_Button('$ID$_Bold','bold',null,null,false,null),\r\n\t\t\tnew FTB_Button('$ID$_Italic','italic',null,null,false,null),\r\n\t\t\tnew FTB_Button('$ID$_Underline','underline',null,null,false,null),\r\n\t\t\tnew FTB_Button('$ID$_StrikeThrough','strikethrough',null,null,false,null),\r\n\t\t\tnew FTB_Button('$ID$_SuperScript','superscript',null,null,false,null),\r\n\t\t\tnew FTB_Button('$ID$_SubScript','subscript',null,null,false,null),\r\n\t\t\tnew FTB_Button('$ID$_RemoveAllFormatting','removeformat',null,null,false,null),");

                        // CreateLink and InsertImage call editor methods, while the other SnapBar
                        // entries pass only a browser command name such as "justifyleft" and no
                        // handler. Unlink's last argument recomputes its disabled state from
                        // whether the parent element of the selection is an anchor.
                        if (SnapBar) sb.Append("new FTB_Button('$ID$_JustifyLeft','justifyleft',null,null,false,null),\r\n\t\t\tnew FTB_Button('$ID$_JustifyRight','justifyright',null,null,false,null),\r\n\t\t\tnew FTB_Button('$ID$_JustifyCenter','justifycenter',null,null,false,null),\r\n\t\t\tnew FTB_Button('$ID$_JustifyFull','justifyfull',null,null,false,null),\r\n\t\t\tnew FTB_Button('$ID$_BulletedList','insertunorderedlist',null,null,false,null),\r\n\t\t\tnew FTB_Button('$ID$_NumberedList','insertorderedlist',null,null,false,null),\r\n\t\t\tnew FTB_Button('$ID$_Indent','indent',null,null,false,null),\r\n\t\t\tnew FTB_Button('$ID$_Outdent','outdent',null,null,false,null),\r\n\t\t\tnew FTB_Button('$ID$_CreateLink','createlink',function() { this.ftb.CreateLink(); },null,false,null),\r\n\t\t\tnew FTB_Button('$ID$_Unlink','unlink',null,null,false,function() { this.disabled = !(this.ftb.GetParentElement().tagName.toLowerCase() == 'a') }),\r\n\t\t\tnew FTB_Button('$ID$_InsertImage','insertimage',function() { this.ftb.InsertImage(); },null,false,null),");
                        // Undo and Redo are enabled or disabled through CanUndo and CanRedo.
                        // Delete has an empty command name and relies entirely on its handler,
                        // DeleteContents.
                        if (OptionBar)sb.Append("\r\n\t\t\tnew FTB_Button('$ID$_Cut','cut',function() { this.ftb.adMode(); },null,true,null),\r\n\t\t\tnew FTB_Button('$ID$_Copy','copy',function() { this.ftb.Copy(); },null,true,null),\r\n\t\t\tnew FTB_Button('$ID$_Paste','paste',function() { this.ftb.Paste(); },null,true,null),\r\n\t\t\tnew FTB_Button('$ID$_Delete','',function() { this.ftb.DeleteContents(); },null,false,null),\r\n\t\t\tnew FTB_Button('$ID$_Undo','undo',function() { this.ftb.Undo(); },null,false,function() { this.disabled=!this.ftb.CanUndo(); }),\r\n\t\t\tnew FTB_Button('$ID$_Redo','redo',function() { this.ftb.Redo(); },null,false,function() { this.disabled=!this.ftb.CanRedo(); }),\r\n\t\t\tnew FTB_Button('$ID$_Print','print',function() { this.ftb.Print(); },null,true,null),");
                        // InsertRule passes the "inserthorizontalrule" command with no handler.
                        // The date and time come from toLocaleDateString and toLocaleTimeString at
                        // click time, so the inserted text follows the browser's locale and clock,
                        // not the server's.
                        if (InsertBar) sb.Append("\r\n\r\n\t\t\tnew FTB_Button('$ID$_InsertRule','inserthorizontalrule',null,null,false,null),\r\n\t\t\tnew FTB_Button('$ID$_InsertDate','',function() { var d = new Date();this.ftb.InsertHtml(d.toLocaleDateString()); },null,false,null),\r\n\t\t\tnew FTB_Button('$ID$_InsertTime','',function() { var d = new Date();this.ftb.InsertHtml(d.toLocaleTimeString()); },null,false,null),");
                        // EditTable is enabled only when GetNearest('tr') finds a row, and the six
                        // row and column buttons only when GetNearest('td') finds a cell.
                        // InsertTable has no update callback and is always available.
                        if (TableBar) sb.Append("\r\n\r\n\t\t\tnew FTB_Button('$ID$_InsertTable','',function() { this.ftb.InsertTableWindow(); },null,false,null),\r\n\t\t\tnew FTB_Button('$ID$_EditTable','',function() { this.ftb.EditTable(); },null,false,function() { if (this.ftb.GetNearest('tr')) this.disabled=false; else this.disabled=true;  }),\r\n\t\t\tnew FTB_Button('$ID$_InsertTableRowAfter','',function() { this.ftb.InsertTableRowAfter(); },null,false,function() { if (this.ftb.GetNearest('td')) this.disabled=false; else this.disabled=true;  }),\r\n\t\t\tnew FTB_Button('$ID$_InsertTableRowBefore','',function() { this.ftb.InsertTableRowBefore(); },null,false,function() { if (this.ftb.GetNearest('td')) this.disabled=false; else this.disabled=true;  }),\r\n\t\t\tnew FTB_Button('$ID$_DeleteTableRow','',function() { this.ftb.DeleteTableRow(); },null,false,function() { if (this.ftb.GetNearest('td')) this.disabled=false; else this.disabled=true;  }),\r\n\t\t\tnew FTB_Button('$ID$_InsertTableColumnAfter','',function() { this.ftb.InsertTableColumnAfter(); },null,false,function() { if (this.ftb.GetNearest('td')) this.disabled=false; else this.disabled=true;  }),\r\n\t\t\tnew FTB_Button('$ID$_InsertTableColumnBefore','',function() { this.ftb.InsertTableColumnBefore(); },null,false,function() { if (this.ftb.GetNearest('td')) this.disabled=false; else this.disabled=true;  }),\r\n\t\t\tnew FTB_Button('$ID$_DeleteTableColumn','',function() { this.ftb.DeleteTableColumn(); },null,false,function() { if (this.ftb.GetNearest('td')) this.disabled=false; else this.disabled=true;  }),");
                        // Example: with StyleID "Editor1", the first entry here targets the cell
                        // id "Editor1_InsertForm", which GetFormBar renders under the same FormBar
                        // flag.
                        if (FormBar) sb.Append("\r\n\r\n\t\t\tnew FTB_Button('$ID$_InsertForm','',function() { this.ftb.InsertForm(); },null,false,null),\r\n\t\t\tnew FTB_Button('$ID$_InsertTextBox','',function() { this.ftb.InsertTextBox(); },null,false,function() { this.disabled=!this.ftb.IsInForm(); }),\r\n\t\t\tnew FTB_Button('$ID$_InsertTextArea','',function() { this.ftb.InsertTextArea(); },null,false,function() { this.disabled=!this.ftb.IsInForm(); }),\r\n\t\t\tnew FTB_Button('$ID$_InsertRadioButton','',function() { this.ftb.InsertRadioButton(); },null,false,function() { this.disabled=!this.ftb.IsInForm(); }),\r\n\t\t\tnew FTB_Button('$ID$_InsertCheckBox','',function() { this.ftb.InsertCheckBox(); },null,false,function() { this.disabled=!this.ftb.IsInForm(); }),\r\n\t\t\tnew FTB_Button('$ID$_InsertDropDownList','',function() { this.ftb.InsertDropDownList(); },null,false,function() { this.disabled=!this.ftb.IsInForm(); }),\r\n\t\t\tnew FTB_Button('$ID$_InsertButton','',function() { this.ftb.InsertButton(); },null,false,function() { this.disabled=!this.ftb.IsInForm(); }),");
                        // This block is added whatever OtherOptionBar says, and it is the one that
                        // closes the button array. Making it conditional would leave a dangling
                        // comma before "),".
                        sb.Append("\r\n\r\n\t\t\tnew FTB_Button('$ID$_InsertImageFromGallery','',function() { this.ftb.InsertImageFromGallery(); },null,false,null),\r\n\t\t\tnew FTB_Button('$ID$_Preview','',function() { this.ftb.Preview(); },null,true,null),\r\n\t\t\tnew FTB_Button('$ID$_SelectAll','',function() { this.ftb.SelectAll(); },null,true,null),\r\n\t\t\tnew FTB_Button('$ID$_WordClean','',function() { this.ftb.WordClean(); },null,false,null),\r\n\t\t\tnew FTB_Button('$ID$_EditStyle','',function() { this.ftb.EditStyle(); },null,false,null),\r\n\r\n\t\t\tnew FTB_Button('$ID$_NetSpell','',function() { this.ftb.NetSpell(); },null,false,null)\r\n\r\n\t\t\t\t\t),\r\n\t\t\t\t\tnew Array(\r\n");

                        // The drop-down array needs commas only between entries. The comma at the
                        // SpecialCharBar step is emitted only when the FontBar block came first,
                        // so with both flags off the array is empty, "new Array()".
                        if (FontBar) {
                            // Each FTB_DropDownList pairs a select id with a browser command:
                            // Paragraph with formatBlock, Font with fontname, Size with fontsize,
                            // Color with forecolor and Highlight with backcolor. Example: choosing
                            // "Heading 2" supplies the option value "<h2>" to formatBlock. The
                            // Highlight entry ends without a comma.
                            sb.Append("\r\n\t\t\t\t\t\tnew FTB_DropDownList('$ID$_Paragraph','formatBlock',null,null,null),\r\n" +
                    "\t\t\t\tnew FTB_DropDownList('$ID$_Font','fontname',null,null,null),\r\n\t\t\t\t" +
                    "new FTB_DropDownList('$ID$_Size','fontsize',null,null,null),\r\n" +
                    "\t\t\t\tnew FTB_DropDownList('$ID$_Color','forecolor',null,null,null),\r\n\t\t\t\t" +
                    "new FTB_DropDownList('$ID$_Highlight','backcolor',null,null,null)");
                        }
                        // Example: with FontBar true and SpecialCharBar false, the array ends at
                        // the Highlight entry. With FontBar false and SpecialCharBar true, it
                        // starts directly with SymbolsMenu and has no comma in front.
                        if (SpecialCharBar)
                        {
                            // Separates the font drop-downs from the symbol drop-downs. Without it
                            // the two blocks would run together in the JavaScript array.
                            if (FontBar) sb.Append(",");
                            // SymbolsMenu and InsertHtml both hand the selected option's value to
                            // InsertHtml. StylesMenu calls SetStyle and is the only entry whose
                            // fourth argument returns GetStyle. The last entry has no trailing
                            // comma because the array is closed right after it.
                            sb.Append("\r\n\t\t\tnew FTB_DropDownList('$ID$_SymbolsMenu','',function() { this.ftb.InsertHtml(this.list.options[this.list.options.selectedIndex].value); },null,null),\r\n\t\t\tnew FTB_DropDownList('$ID$_StylesMenu','',function() { this.ftb.SetStyle(this.list.options[this.list.options.selectedIndex].value);  },function() { return this.ftb.GetStyle(); },null),\r\n\t\t\tnew FTB_DropDownList('$ID$_InsertHtml','',function() { this.ftb.InsertHtml(this.list.options[this.list.options.selectedIndex].value); },null,null)\r\n");
                        }
                        // "{0}" in the gallery URL is passed to the client as literal text, not as
                        // a .NET format item, because no string.Format is applied. rootPath is
                        // inlined between single quotes, so a quote in RootPath would end the
                        // JavaScript string.
                        sb.Append("\r\n\t\t\t\t\t),\t\t\t\t\r\n\t\t\t\t\tFTB_BREAK_P,\r\n\t\t\t\t\tFTB_PASTE_DEFAULT,\r\n\t\t\t\t\tFTB_TAB_INSERTSPACES,\r\n\t\t\t\t\tFTB_MODE_DESIGN,\t\t\t\t\t\t\t\t\t\r\n\t\t\t\t\tnull,\r\n\t\t\t\t\t'',\r\n\t\t\t\t\t'',\r\n\t\t\t\t\t'',\r\n\t\t\t\t\t'$Location$/Editor/ftb.imagegallery.aspx?rif={0}&cif={0}',\r\n\t\t\t\t\t'" + rootPath + "',\r\n\t\t\t\t\tfalse,\r\n\t\t\t\t\t21,\r\n\t\t\t\t\t20\r\n\t\t\t\t);\t\t\t\t\r\n\t\t\t});\r\n\t\t//\r\n} else {\r\n\talert('FreeTextBox has not been correctly installed. FtbWebResource.axd must be added to web.config');\r\n}\r\n</script>\r\n");
            // "$Location$" and "$Language$" are still present here and are replaced by Render.
            // Calling GetScript on its own leaves them unreplaced.
            return sb.ToString().Replace("$ID$", StyleID).Replace("$Height$", Height.ToString()).Replace("$Width$", Width.ToString());
        }

        /// <summary>
        /// Fills the localized placeholders in a toolbar template. Row i of source supplies the
        /// text for "$FontBar{i}$", and the column is picked by the numeric value of Language. So
        /// every row must have an entry at every index the Language values can take, or the lookup
        /// throws IndexOutOfRangeException. Example: with Language cast to 1 and source[2] =
        /// {"A","B"}, "$FontBar2$" becomes "B". A template placeholder with no matching row is left
        /// in the output as literal text.
        /// </summary>
        public string GetReplacedText(string re, string[][] source)
        {
            // Read once before the loop, so the Language getter, which may write the zh_CN default
            // into ViewState, runs a single time per template rather than once per row.
            int language = (int)Language;
            // The loop walks the rows of source, not the tokens in the template, so a row with no
            // matching token costs one scan and changes nothing. A null source or a null row
            // throws NullReferenceException, and a null entry in a row makes String.Replace remove
            // the token, leaving no text in its place.
            for (int i = 0; i < source.Length; i++)
            {
                // The closing '$' is part of the token, so replacing "$FontBar1$" does not touch
                // "$FontBar10$". The loop order therefore does not matter for bars with ten or
                // more entries, such as the one built by GetSnapBar.
                re = re.Replace("$FontBar" + i.ToString() + "$", source[i][language]);
            }
            // "$Style$" is not replaced here. It survives into the toolbar markup and is filled in
            // later, when Render post-processes the output of GetEditor.
            re = re.Replace("$ID$", StyleID).Replace("$Location$", Location);
            return re;
        }
	}
}
