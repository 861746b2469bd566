/*
 * Static builders that return JavaScript source as strings for a browser page: a window loader,
 * string escaping, conversion of C# values to script literals, grid cell write-back scripts, and
 * jQuery statements that set values, enabled state and visibility by element id. Most helpers
 * concatenate the id straight into a selector. Those that use AppendLine return output ending in a
 * newline. VarToJsonValue and GetScriptObj are the two value converters that the other helpers and
 * the script value classes rely on.
 */
using System;
using System.Text;
using System.Linq;
using Newtonsoft.Json;

namespace SynoLio.Amis
{
    public class JsUtil
    {

        /// <summary>
        /// Returns a script tag that opens url in a new window named top, sized to the available
        /// screen, unless the top window already has that name, in which case it navigates the top
        /// window instead. The current window then closes itself if its own name differs from top.
        /// The url is escaped once as a single-quoted literal, while top is substituted as it
        /// stands for every {0} marker.
        /// </summary>
        public static string GetLoader(string url, string top)
        {
            string urlLiteral = JsonConvert.ToString(url ?? string.Empty, '\'', StringEscapeHandling.EscapeHtml);
            StringBuilder script = new StringBuilder();
            script.Append("<script language='javascript'>");
            script.Append("try { ");
            //加载挂靠式
            script.Append("if (top.name != '{0}'){");
            script.Append("window.open(" + urlLiteral + ",'{0}', 'height=' + (window.screen.availHeight - 30) + ', width=' + (window.screen.availWidth - 10 ) + ', top=0, left=0, menubar=0, location=0, resizable=0, status=0');");
            script.Append("}else{top.location=" + urlLiteral + ";}");
            script.Append("if (window.name != '{0}'){var oMe = window.self;oMe.opener = null;oMe.close();}");
            // Any script error is swallowed so the rest of the page still runs.
            script.Append("}catch(e){}");
            script.Append("</script>");
            return script.ToString().Replace("{0}", top);
        }

        /// <summary>
        /// Backslashes are doubled first so that the backslashes added by the later replacements
        /// are not doubled again; the text a"b becomes "a\"b" with enclosing double quotes, and
        /// null becomes "" because StringBuilder treats a null string as empty.
        /// </summary>
        public static string EncodeString(string str)
        {
            StringBuilder sb = new StringBuilder(str);
            sb.Replace("\\", "\\\\");
            sb.Replace("\"", "\\\"");
            sb.Replace("\r", "\\r");
            sb.Replace("\n", "\\n");
            sb.Replace("\t", "\\t");
            sb.Insert(0, '"');
            sb.Append('"');
            return sb.ToString();
        }

        /// <summary>
        /// Applies the same escaping as EncodeString but adds no enclosing quotes and removes
        /// single quotes outright, so it's becomes its.
        /// </summary>
        public static string Clear(string str)
        {
            StringBuilder sb = new StringBuilder(str);
            sb.Replace("\\", "\\\\");
            sb.Replace("\"", "\\\"");
            sb.Replace("\r", "\\r");
            sb.Replace("\n", "\\n");
            sb.Replace("\t", "\\t");
            sb.Replace("'", "");
            return sb.ToString();
        }

        /// <summary>
        /// Convert.ToBoolean accepts bools, numbers and the strings true and false; null gives
        /// false, and any other string throws FormatException.
        /// </summary>
        public static string VarToJsBool(object o)
        {
            bool objValue = Convert.ToBoolean(o);
            if (objValue)
                return "true";
            else
                return "false";
        }

        /// <summary>
        /// Values that Common.IsEmpty judges empty become a pair of double quotes. Script values
        /// pass through as raw script text, strings become HTML-escaped double-quoted JSON
        /// literals, and booleans become true or false. Everything else uses Convert.ToString, so
        /// numbers are unquoted and follow the current culture; 1.5 can render as 1,5 under a
        /// comma-decimal culture.
        /// </summary>
        public static string VarToJsonValue(object o)
        {
            if (Common.IsEmpty(o))
                return "\"\"";
            String objValue;
            if (o is IScriptValue)
            {
                objValue = (o as IScriptValue).GetScript();
            }
            else if (o is String)
                objValue = JsonConvert.ToString(o.ToString(), '"', StringEscapeHandling.EscapeHtml);
            else if (o is Boolean)
                objValue = VarToJsBool(o);
            else
                objValue = Convert.ToString(o);
            return objValue;
        }

        /// <summary>
        /// The script is run through string.Format before it is wrapped, so literal braces in it
        /// must be doubled.
        /// </summary>
        public static string Show(string script, params object[] values)
        {
            return "<script language=javascript>" + string.Format(script, values) + "</script>";
        }
        /// <summary>
        /// Builds script that finds grid gridId through mainWind and takes the active row, falling
        /// back to the grid's selected row. It optionally writes editingValue into the active edit
        /// box, then writes one cell for each non-empty editFields entry and one AddOrRemove cell,
        /// and ends by refocusing the grid and marking it edited. backValues is read by the same
        /// index as editFields, so it must be at least as long. mainWind must already exist in
        /// script scope; GetRowInputValueJs declares it first.
        /// </summary>
        public static string GetReturnValueOfGrid(string gridId, string editingValue, string[] editFields, object[] backValues)
        {
            // In this template {0} is the grid id, {1} is the assignment block, and {2} and {3}
            // stand for literal braces, so no braces in the template need doubling.
            string goBackScript = @"
var grid = mainWind.wgGetGridById('{0}');
var selRow = mainWind.ActiveRow;
var rootRow;
if (selRow==null)
{2}
    var selObj=grid.GetSelectedObject();
    if (selObj)
      selRow=selObj.GetRowElement();
{3}

var cell;
if (grid)
  {1}
grid.SetFocus();
grid.MarkEdit();
";
            string backAssignment = "";
            // A null editingValue skips writing the edit box, while an empty string still clears
            // it.
            if (editingValue != null)
            {
                backAssignment = string.Format("if (mainWind.ActiveEditObject) mainWind.ActiveEditObject.element.value={0};", JsonConvert.ToString(editingValue, '\'', StringEscapeHandling.EscapeHtml));
            }
            int idx = -1;
            // Empty field names are skipped but still advance idx, which keeps backValues aligned
            // by position.
            foreach (string s in editFields)
            {
                idx++;
                if (!string.IsNullOrEmpty(s))
                {
                    string cellValue =  null;
                    string cellInnerText = null;
                    // A ScriptExpr is used as script: each [name] token without whitespace is
                    // replaced by the innerText of the row's cell of that name, and the same text
                    // serves as both shown text and input value; [Qty]*2 becomes
                    // mainWind.wgGetCellByName(rootRow, 'Qty').innerText*2.
                    if (backValues[idx] is ScriptExpr)
                    {
                        cellInnerText = (backValues[idx] as ScriptExpr).Expr;
                        System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"\[[\S]*?\]");
                        cellInnerText = reg.Replace(cellInnerText, delegate(System.Text.RegularExpressions.Match m)
                        {
                            return string.Format("mainWind.wgGetCellByName(rootRow, '{0}').innerText", m.Value.Substring(1, m.Value.Length - 2));
                        });
                        cellValue = cellInnerText;
                    }
                    else
                    {
                        // Other values are split on @: the first part is the shown text, and the
                        // second part, when present, is the input value. Apple@A12 shows "Apple"
                        // and posts "A12", Apple alone uses "Apple" for both, and any part after a
                        // second @ is dropped. A null value becomes "".
                        string backValue = Convert.ToString(backValues[idx]);
                        string[] strBacks = backValue.Split('@');
                        cellInnerText = JsUtil.EncodeString(strBacks[0]);
                        if (strBacks.Length > 1)
                        {
                            cellValue = JsUtil.EncodeString(strBacks[1]);
                        }
                        else
                        {
                            cellValue = cellInnerText;
                        }
                    }
                    backAssignment += GetAssignWgCellValJs(s, cellValue, cellInnerText);
                }
            }
            //添加变化加号
            string extraAction = @"if(typeof(wgGetActiveGrid)!='undefined'){var gridId = wgGetActiveGrid();var grid = ISGetObject(gridId);var newRow=grid.RootTable.GetNewRow();$(newRow).children(""td[cellModified='true']:first"").html('<A style=""margin-left:20px;"" onclick=""addEntry();return false;"" title=""添  加(F12)"" href=""#"">添加</A>');}";
            // The AddOrRemove cell is written on every call, with an empty prefix, so its input
            // key is the bare field name. Its extra action puts an add link into the first
            // modified cell of the active grid's new row when wgGetActiveGrid is defined.
            backAssignment += GetAssignWgCellValJs("AddOrRemove", JsUtil.EncodeString("添加"), JsUtil.EncodeString("添加"), "", extraAction);

            // The assignments are wrapped in their own braces so that all of them form the body of
            // if (grid).
            goBackScript = string.Format(goBackScript, gridId, " { " + backAssignment + " }", "{", "}");
            return goBackScript;
        }

        /// <summary>
        /// Emits script for one cell: it resolves rootRow from selRow again each time. If the named
        /// cell exists, it sets the cell's innerText, registers an input named prefix plus field
        /// with the value, marks the cell modified, and runs extraAction. The doubled braces are
        /// literal because this template goes through string.Format. cellValue and cellInnerText
        /// must already be script expressions or quoted literals.
        /// </summary>
        private static string GetAssignWgCellValJs(string field, string cellValue, string cellInnerText, string cellPrefId = "Row_",string extraAction="")
        {
            return string.Format(@"rootRow =mainWind.wgGetRootRow(selRow);cell=mainWind.wgGetCellByName(rootRow, '{0}');
if(cell){{
    cell.innerText={1};
    grid.AddInput('{3}{0}',{2});
    cell.cellModified=true;
    {4}
}}", field, cellInnerText, cellValue, cellPrefId,extraAction);
        }

        /// <summary>
        /// Builds script that declares mainWind, finds the grid and the current row as
        /// GetReturnValueOfGrid does, sets searchResult to false and clears the active edit box. It
        /// then calls alert with the error and a callback that, after a 50 ms timeout, selects the
        /// first row if there is one and then the grid's new row.
        /// </summary>
        public static string GetRowInputErrorJs(string gridId, string error)
        {
            string js = @"
var mainWind =	window;
var grid = mainWind.wgGetGridById('{0}');
var selRow = mainWind.ActiveRow;

if (selRow==null)
{2}
    var selObj=grid.getSelectedObject();
    if (selObj)
      selRow=selObj.getRowElement();
{3}

searchResult=false;
//grid.ExitEdit();
//grid.ActivateEditMode(false); 
mainWind.ActiveEditObject.element.value='';

alert({1},function(){2}
    setTimeout(function () {2}
        var row0 = grid.RootTable.GetRow(0);
        if (row0) {2}
            row0.Select();
        {3}

        var newRowElement = grid.RootTable.GetNewRow();
        var newRow = grid.RootTable.ToRowObject(newRowElement);

        newRow.Select();
    {3}, 50);
{3}); 
";
            // error is escaped as a single-quoted literal with HTML characters escaped; {2} and
            // {3} stand for literal braces.
            return string.Format(js, gridId, JsonConvert.ToString(error, '\'', StringEscapeHandling.EscapeHtml), "{", "}");
        }
        /// <summary>
        /// Gives the same grid write-back script, preceded by a declaration of mainWind as the
        /// current window.
        /// </summary>
        public static string GetRowInputValueJs(string gridId, string editingValue, string[] editFields, object[] backValues)
        {
            string goBackScript = @"
var mainWind =	window;
{0}
";
            return string.Format(goBackScript, GetReturnValueOfGrid(gridId, editingValue, editFields, backValues));
        }

        /// <summary>
        /// Returns the grid script without declaring mainWind, so the surrounding script must
        /// supply it.
        /// </summary>
        public static string GetGoBackValueJs(string gridId, string editingValue, string[] editFields, object[] backValues)
        {
            return GetReturnValueOfGrid(gridId, editingValue, editFields, backValues);
        }

        /// <summary>
        /// Matches JqUtil.Val's setter: VarToJsonValue output with the double quotes changed to
        /// single quotes.
        /// </summary>
        public static string UpdateValueById(string id, object value)
        {
            return "$('#" + id + "').val(" + JsUtil.VarToJsonValue(value).Replace("\"", "'") + ");";
        }

        public static string UpdateTextById(string id, object value)
        {

            return "$('#" + id + "').text(" + JsUtil.VarToJsonValue(value).Replace("\"", "'") + ");";
        }

        /// <summary>
        /// Unlike JqUtil.Html, the value goes through VarToJsonValue with quote swapping, so a
        /// number such as 5 is written as html(5).
        /// </summary>
        public static string UpdateHtmlById(string id, object value)
        {
            return "$('#" + id + "').html(" + JsUtil.VarToJsonValue(value).Replace("\"", "'") + ");";
        }
        /// <summary>
        /// The disabled attribute is set to the inverse of value. Disabling also binds a click
        /// handler that returns false, which blocks clicks, and enabling unbinds that handler.
        /// </summary>
        public static string UpdateBtnEnabledById(string id, bool value)
        {

            StringBuilder script = new StringBuilder();
            script.AppendLine("$('#" + id + "').attr('disabled'," + JsUtil.VarToJsonValue(!value) + ");");
            if (value)
            {
                script.AppendLine(string.Format("$('#{0}').unbind('click', false);", id));
            }
            else { script.AppendLine(string.Format("$('#{0}').bind('click', false);", id)); }
            return script.ToString();
        }


        /// <summary>
        /// After the button update, the image src swaps -gray and -blue; JavaScript replace with a
        /// string changes only the first occurrence.
        /// </summary>
        public static string UpdateImageBtnEnabledById(string id, bool value)
        {
            StringBuilder script = new StringBuilder();
            script.AppendLine(JsUtil.UpdateBtnEnabledById(id, value));
            if (value)
            {
                script.AppendLine("$('#" + id + "').attr('src',$('#" + id + "').attr('src').replace('-gray','-blue'));");
            }
            else
            { script.AppendLine("$('#" + id + "').attr('src',$('#" + id + "').attr('src').replace('-blue','-gray'));"); }
            return script.ToString();
        }

        /// <summary>
        /// Disabling appends Grey butGrey to the class string. Enabling removes butGrey and, if the
        /// remaining class contains Grey past its first character, cuts the last four characters.
        /// For example, class btn becomes btnGrey butGrey, then btnGrey after removeClass, then
        /// btn.
        /// </summary>
        public static string UpdateHtmlBtnEnabledById(string id, bool value)
        {
            StringBuilder script = new StringBuilder();
            script.AppendLine("$('#" + id + "').attr('disabled'," + JsUtil.VarToJsonValue(!value) + ");");
            if (value)
            {
                script.AppendLine("var cs= $('#" + id + "').removeClass('butGrey').attr('class');");
                script.AppendLine("if (cs.indexOf('Grey')>0) {var newcs = cs.substr(0, cs.length-4);");
                script.AppendLine("$('#" + id + "').attr('class',newcs);}else{$('#" + id + "').attr('class',cs);}"); 
            }
            else script.AppendLine("$('#" + id + "').attr('class',$('#" + id + "').attr('class')+'Grey butGrey');"); 
            return script.ToString();
        }

        /// <summary>
        /// Toggles the disabled attribute and the classes of the id_Sel and id_Clear buttons. For
        /// each li in id_Box it adds or strips return false; at the start of the mouseover and
        /// mouseout handlers, so the hover effects stop while disabled. Stripping before prefixing
        /// keeps repeated disables from stacking the prefix.
        /// </summary>
        public static string UpdatePickListBtnEnabledById(string id, bool value)
        {
            StringBuilder script = new StringBuilder();
            script.AppendLine("$('#" + id + "_Sel').attr('disabled'," + JsUtil.VarToJsonValue(!value) + ");");
            script.AppendLine("$('#" + id + "_Clear').attr('disabled'," + JsUtil.VarToJsonValue(!value) + ");");
            if(value){
               script.AppendLine( "$('#" + id + "_Sel').attr('class','searchBut');");
               script.AppendLine( "$('#" + id + "_Clear').attr('class','c_pick_clear');");
               script.AppendLine( "$('#" + id + "_Box li').each(function(){ $(this).attr('onmouseover',$(this).attr('onmouseover').replace('return false;','')).attr('onmouseout', $(this).attr('onmouseout').replace('return false;','')); });");
            }else{
                script.AppendLine( "$('#" + id + "_Sel').attr('class','searchButGray butGrey');");
                script.AppendLine( "$('#" + id + "_Clear').attr('class','c_pick_clear_enabled butGrey');");
                script.AppendLine( "$('#" + id + "_Box li').each(function(){ $(this).attr('onmouseover', 'return false;' + $(this).attr('onmouseover').replace('return false;','')).attr('onmouseout', 'return false;' + $(this).attr('onmouseout').replace('return false;','')); });");
            }

            return script.ToString();
        }


        /// <summary>
        /// Sets disabled, the inverse of value, on every input inside the list container.
        /// </summary>
        public static string UpdateCheckBoxListEnabledById(string id, bool value)
        { 
            return "$('#"+id+" input').attr('disabled',"+JsUtil.VarToJsonValue(!value)+");";
        }



        /// <summary>
        /// This control is switched through the Enable or Disable method of the ISGetObject result
        /// rather than through a DOM attribute.
        /// </summary>
        public static string UpdateWebComboEnableById(string id, bool value)
        {
            if (value)
                return string.Format("ISGetObject('{0}').Enable();", id);
            else return string.Format("ISGetObject('{0}').Disable();", id);
        }

        /// <summary>
        /// The disabled attribute is the inverse of value; no class or handler changes.
        /// </summary>
        public static string UpdateEnabledById(string id, bool value)
        {
            StringBuilder script = new StringBuilder();
            script.AppendLine("$('#" + id + "').attr('disabled'," + JsUtil.VarToJsonValue(!value) + ");");
            return script.ToString();
        }

        /// <summary>
        /// Text boxes use readonly rather than disabled, so the field is still posted with the
        /// form; the class is replaced outright, which drops any other classes.
        /// </summary>
        public static string UpdateTextEnabledById(string id, bool value)
        {
            StringBuilder script = new StringBuilder();

            script.AppendLine("$('#" + id + "').attr('readonly'," + JsUtil.VarToJsonValue(!value) + ");");

            if (value == true)

                script.AppendLine("$('#" + id + "').attr('class','textStyles');");

            else

                script.AppendLine("$('#" + id + "').attr('class','disabledTextStyle');");


            return script.ToString();
        }

        /// <summary>
        /// Date pickers are disabled rather than made readonly, and their style classes are swapped
        /// with addClass and removeClass, so other classes stay.
        /// </summary>
        public static string UpdateDatePickerEnabledById(string id, bool value)
        {

            StringBuilder script = new StringBuilder();

            script.AppendLine("$('#" + id + "').attr('disabled'," + JsUtil.VarToJsonValue(!value) + ");");

            if (value == true)
            {
                script.AppendLine("$('#" + id + "').removeClass('disabledDatePickerStyle');");
                script.AppendLine("$('#" + id + "').addClass('infoDate');");
            }
            else
            {
                script.AppendLine("$('#" + id + "').removeClass('infoDate');");
                script.AppendLine("$('#" + id + "').addClass('disabledDatePickerStyle');");
            }



            return script.ToString();
        }

        /// <summary>
        /// Disables or enables each radio input inside the container.
        /// </summary>
        public static string UpdateRadioListEnabledById(string id, bool value)
        {
            return "$('#" + id + " input').attr('disabled'," + JsUtil.VarToJsonValue(!value) + ");";
        }
        /// <summary>
        /// Only shows or hides the id_Sel button; no field is disabled.
        /// </summary>
        public static string UpdateKeyPickBtnEnabledById(string id, bool value)
        {
            StringBuilder script = new StringBuilder();
            if (value)
            {
                script.AppendLine("$('#" + id + "_Sel').show();");
            }
            else
            {
                script.AppendLine("$('#" + id + "_Sel').hide();");
            }
            return script.ToString();
        }
        /// <summary>
        /// The id_Text box is readonly and styled as disabled when the control is disabled or
        /// textReadonly is set, while the id_Sel button and the marker after id_Div depend on value
        /// alone. With value true and textReadonly true, the text stays readonly but the select
        /// button is visible. Disabling also clears the text box's hover handlers.
        /// </summary>
        public static string UpdatePickBoxBtnEnabledById(string id, bool value,bool textReadonly)
        {
            StringBuilder script = new StringBuilder();

            script.AppendLine("$('#" + id + "_Text').attr('readonly'," + JsUtil.VarToJsonValue(!value || textReadonly) + ");");

            if (!value || textReadonly)
            {
                script.AppendLine("$('#" + id + "_Text').attr('class','disabledTextStyle');");
            }
            else 
            {
                 script.AppendLine("$('#" + id + "_Text').attr('class','textStyles');");
            }


            if (value)
            {
                // Only a following sibling whose text is exactly * is shown or hidden, so other
                // siblings are left alone.
                script.AppendLine("if ($('#" + id + "_Div').next().text() == '*'){$('#" + id + "_Div').next().show();}");
                script.AppendLine("$('#" + id + "_Sel').css('visibility','');");
            }
            else
            {
                script.AppendLine("if ($('#" + id + "_Div').next().text() == '*'){$('#" + id + "_Div').next().hide();}");
                script.AppendLine("$('#" + id + "_Sel').css('visibility','hidden');");
                //清除鼠标移上去的悬浮窗
                script.AppendLine("$('#" + id + "_Text').attr('onmouseover','').attr('onmouseout','');");
            }
            return script.ToString();
        }

        /// <summary>
        /// value is read as a string of flags, one for each checkbox id_List_i in order: 1 checks
        /// the box and any other character unchecks it. For example, 101 checks items 0 and 2 and
        /// unchecks item 1. Boxes past the string's length are untouched, and null or empty
        /// unchecks every input in the list.
        /// </summary>
        public static string UpdateCheckBoxListValueById(string id, string value)
        {
            string script = "";
            if (string.IsNullOrEmpty(value))
                script = "$('#" + id + "  input').prop('checked',false);";
            else
            {
                for (int i = 0; i < value.Length; i++)
                {

                    string valueChar = value.Substring(i, 1);

                    if (valueChar == "1")

                        script = script + "$('#" + id + "_List_" + i.ToString() + "').prop('checked',true);";

                    else

                        script = script + "$('#" + id + "_List_" + i.ToString() + "').prop('checked',false);";
                }

            }

            return script;
        }

        /// <summary>
        /// Sets checked through attr, unlike the list helpers, which use prop.
        /// </summary>
        public static string UpdateCheckBoxValueById(string id, object value)
        {
            return "$('#" + id + "').attr('checked'," + JsUtil.VarToJsonValue(value) + ");";
        }


        /// <summary>
        /// Unchecks every radio first, then checks the one whose value attribute equals value,
        /// placed unquoted in the selector as [value=A].
        /// </summary>
        public static string UpdateRadioListValueById(string id, string value)
        {
            string script = "$('#" + id + " input').prop('checked',false);";

            if (string.IsNullOrEmpty(value) == false)

                script = script + "$('#" + id + " [value=" + value + "]').prop('checked',true);";

            return script;
        }

        /// <summary>
        /// Writes to the hidden id_Hid field; null becomes an empty string, and the text is escaped
        /// as a single-quoted literal.
        /// </summary>
        public static string UpdatePickBoxListValueById(string id, object value)
        {
            return "$('#" + id + "_Hid').val(" + JsonConvert.ToString(value != null ? value.ToString() : "", '\'', StringEscapeHandling.EscapeHtml) + ");";
        }

        /// <summary>
        /// null becomes an empty string, and the text is escaped as a single-quoted literal with
        /// HTML characters escaped.
        /// </summary>
        public static string UpdateDropdownValueById(string id, object value, int index)
        { 
            return string.Format(@"$('#{0}').val({1});",id,JsonConvert.ToString(value != null?value.ToString():"", '\'', StringEscapeHandling.EscapeHtml));
        }

        /// <summary>
        /// Convert.ToString turns null into an empty string before EncodeString quotes the value.
        /// </summary>
        public static string UpdateWebComboValueById(string id, object value, int index)
        {
            return string.Format("ISGetObject('{0}').SetValue({1}); ", id, JsUtil.EncodeString(Convert.ToString(value)));
        }
        /// <summary>
        /// Only text equal to 1 checks the radio: the int 1 renders as 1 and checks it, while true
        /// renders as True and unchecks it.
        /// </summary>
        public static string UpdateRadioValueById(string id, object value)
        {
            string script = "";
            if (Convert.ToString(value) == "1")
                script = "$('#" + id + "').attr('checked',true);";
            else
                script = "$('#" + id + "').attr('checked',false);";

            return script;
        }

        /// <summary>
        /// The visibility helpers toggle a suffixed wrapper rather than the element: id_Div here
        /// and for pick boxes, id_Box with id_BtnBox for pick lists, and id_f for file pickers;
        /// UpdateCheckBoxVisible targets the id itself.
        /// </summary>
        public static string UpdateCheckListVisible(string id,bool value)
        {
            string script;
            if (value)
                script = "$('#" + id + "_Div').show();";
            else
                script = "$('#" + id + "_Div').hide();";
            return script;
        }

        public static string UpdatePickBoxVisible(string id, bool value)
        {
            StringBuilder script = new StringBuilder();
            if (value)
            {
                script.AppendLine("$('#" + id + "_Div').show();");
            }
            else
            {
                script.AppendLine("$('#" + id + "_Div').hide();");
            }
            return script.ToString();
        }

        public static string UpdatePickListBoxVisible(string id, bool value)
        {
            StringBuilder script = new StringBuilder();
            if (value)
            {
                script.AppendLine("$('#" + id + "_Box').show();");
                script.AppendLine("$('#" + id + "_BtnBox').show();");
            }
            else
            {
                script.AppendLine("$('#" + id + "_Box').hide();");
                script.AppendLine("$('#" + id + "_BtnBox').hide();");
            }
            return script.ToString();
        }

        public static string UpdateFilePickerVisible(string id, bool value)
        {
            string script;
            if (value)
                script = "$('#" + id + "_f').show();";
            else
                script = "$('#" + id + "_f').hide();";
            return script;
        }

        public static string UpdateCheckBoxVisible(string id, bool value)
        {
            StringBuilder script = new StringBuilder();
            if (value)
            {
                script.AppendLine("$('#" + id + "').show();");
            }
            else
            {
                script.AppendLine("$('#" + id + "').hide();");
            }
            return script.ToString();
        }

        /// <summary>
        /// Script values are inlined as raw script, and everything else is JSON-serialized with
        /// Json.NET defaults, so strings are double-quoted and null becomes null. The script value
        /// operators, BasicAction and ScriptAction fall back on this converter.
        /// </summary>
        public static string GetScriptObj(object obj)
        {
            if (obj is IScriptValue)
                return (obj as IScriptValue).GetScript();
            return JsonConvert.SerializeObject(obj);
        }
    }
}
