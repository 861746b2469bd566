/*
 * Declares the attribute classes that annotate fields: each is either a bare marker or a holder
 * whose constructor copies its arguments into private fields exposed only through read-only
 * getters, so a value is fixed once the attribute is built. None of them contains logic or checks
 * its arguments. Nearly all target fields only, with Inherited = false and AllowMultiple = false,
 * so a field carries at most one of each kind; a few set Inherited = true, and the group
 * visibility attribute may also sit on a class.
 */
using System;

namespace SynoLio.Amis {
  #region Field

  /// <summary>
  /// Marker with no data: only whether a field carries it can be tested, and AllowMultiple = false
  /// makes a second application on the same field a compile error.
  /// </summary>
  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class WithChildrenAttribute : Attribute { }

  /// <summary>
  /// Another data-free marker, independent of the children marker above; nothing here stops a field
  /// from carrying both.
  /// </summary>
  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class OnlyChildrenAttribute : Attribute { }

  /// <summary>
  /// Holds one format string as given; null or empty is stored unchanged because the constructor
  /// does no checking.
  /// </summary>
  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class FormatAttribute : Attribute {
    public FormatAttribute(string value) {
      _Value = value;
    }

    private string _Value;
    public string Value {
      get { return _Value; }
    }
  }

  /// <summary>
  /// Data-free marker, limited like its neighbours to a single use per field.
  /// </summary>
  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class AddOnAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class ResizableAttribute : Attribute { }

  #endregion

  /// <summary>
  /// Marker with no value; it and the validation attributes after it can be stacked on one field,
  /// since each is a distinct type and only repeats of the same type are refused.
  /// </summary>
  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class ValidateOnChangeAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class RequiredAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class IsNumericAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class IsAlphanumericAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class IsIntAttribute : Attribute { }

  /// <summary>
  /// Stores the minimum length as an int without range checks, so a negative number is kept as is.
  /// </summary>
  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class MinLenAttribute : Attribute {
    public MinLenAttribute(int value) {
      _Value = value;
    }

    private int _Value;
    public int Value {
      get { return _Value; }
    }
  }

  /// <summary>
  /// Independent of the minimum-length attribute: neither constructor compares the two, so a
  /// consistent pair depends on whoever applies them.
  /// </summary>
  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class MaxLenAttribute : Attribute {
    public MaxLenAttribute(int value) {
      _Value = value;
    }

    private int _Value;
    public int Value {
      get { return _Value; }
    }
  }

  /// <summary>
  /// Integer bound, unlike the double-based range attribute further down; a field could carry this,
  /// the maximum and the range attribute at once.
  /// </summary>
  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class MinimumAttribute : Attribute {
    public MinimumAttribute(int value) {
      _Value = value;
    }

    private int _Value;
    public int Value {
      get { return _Value; }
    }
  }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class MaximumAttribute : Attribute {
    public MaximumAttribute(int value) {
      _Value = value;
    }

    private int _Value;
    public int Value {
      get { return _Value; }
    }
  }

  /// <summary>
  /// 正则匹配
  /// </summary>
  [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
  public class MatchRegAttribute : Attribute {
    /// <summary>
    /// Both the pattern and the message are required constructor arguments, though either may be
    /// passed as null; the pattern text is stored and never compiled or tested here.
    /// </summary>
    public MatchRegAttribute(string expr, string error) {
      _Expr = expr;
      _Error = error;
    }

    private string _Expr;
    private string _Error;

    /// <summary>
    /// Read-only views of the constructor arguments; with no setters, an instance cannot change
    /// after the attribute is constructed.
    /// </summary>
    public string Expr { get { return _Expr; } }
    public string Error { get { return _Error; } }
  }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class IsDateTimeSameAttribute : Attribute {
    /// <summary>
    /// The error message defaults to null when omitted, so Error must be null-checked; the same
    /// holds for the other date comparison attributes below.
    /// </summary>
    public IsDateTimeSameAttribute(string value, string error = null) {
      _Value = value;
      _Error = error;
    }

    private string _Value;
    private string _Error;
    public string Value { get { return _Value; } }
    public string Error { get { return _Error; } }
  }
  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class IsDateTimeBeforeAttribute : Attribute {
    /// <summary>
    /// Same shape as the sameness attribute: a comparison value kept as an unparsed string plus an
    /// optional message.
    /// </summary>
    public IsDateTimeBeforeAttribute(string value, string error = null) {
      _Value = value;
      _Error = error;
    }

    private string _Value;
    private string _Error;
    public string Value { get { return _Value; } }
    public string Error { get { return _Error; } }
  }
  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class IsDateTimeAfterAttribute : Attribute {
    public IsDateTimeAfterAttribute(string value, string error = null) {
      _Value = value;
      _Error = error;
    }

    private string _Value;
    private string _Error;
    public string Value { get { return _Value; } }
    public string Error { get { return _Error; } }
  }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class IsDateTimeSameOrBeforeAttribute : Attribute {
    public IsDateTimeSameOrBeforeAttribute(string value, string error = null) {
      _Value = value;
      _Error = error;
    }

    private string _Value;
    private string _Error;
    public string Value { get { return _Value; } }
    public string Error { get { return _Error; } }
  }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class IsDateTimeSameOrAfterAttribute : Attribute {
    public IsDateTimeSameOrAfterAttribute(string value, string error = null) {
      _Value = value;
      _Error = error;
    }

    private string _Value;
    private string _Error;
    public string Value { get { return _Value; } }
    public string Error { get { return _Error; } }
  }

  [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
  public class IsDateTimeBetweenAttribute : Attribute {
    /// <summary>
    /// Takes both bounds as strings and stores them unparsed, so no ordering between min and max is
    /// checked; error again defaults to null.
    /// </summary>
    public IsDateTimeBetweenAttribute(string min, string max, string error = null) {
      _Min = min;
      _Max = max;
      _Error = error;
    }

    private string _Min;
    private string _Max;
    private string _Error;
    public string Min { get { return _Min; } }
    public string Max { get { return _Max; } }
    public string Error { get { return _Error; } }
  }


  /// <summary>
  /// 范围检查
  /// </summary>
  [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
  public class RangeAttribute : Attribute {
    /// <summary>
    /// Bounds are doubles, so integer arguments widen implicitly, e.g. [Range(1, 10)] stores 1.0
    /// and 10.0; a min greater than max is accepted.
    /// </summary>
    public RangeAttribute(double min, double max) {
      _Min = min;
      _Max = max;
    }

    private double _Min;
    private double _Max;

    public double Min { get { return _Min; } }
    public double Max { get { return _Max; } }
  }

  /// <summary>
  /// 可以清空
  /// </summary>
  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class ClearableAttribute : Attribute { }

  /// <summary>
  /// 删除卡片的标签不可以被关闭
  /// </summary>
  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class UnclosableAttribute : Attribute { }

  /// <summary>
  /// 可以自己手动输入选项
  /// </summary>
  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class SearchableAttribute : Attribute { }

  /// <summary>
  /// 标题
  /// </summary>
  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class DescAttribute : Attribute {
    /// <summary>
    /// 标题
    /// </summary>
    public DescAttribute(string label, string detail = null, string css = null) {
      // Only the label is required; detail and css default to null, so [Desc("x")] yields null
      // Detail and Css.
      _Label = label;
      _Detail = detail;
      _Css = css;
    }

    private string _Label;
    private string _Detail;
    private string _Css;

    public string Label { get { return _Label; } }
    public string Detail { get { return _Detail; } }
    public string Css { get { return _Css; } }
  }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class CopyableAttribute : Attribute {
    /// <summary>
    /// Stores the given string unchanged; with no parameterless constructor, applying this
    /// attribute requires an argument.
    /// </summary>
    public CopyableAttribute(string value) {
      _Value = value;
    }

    private string _Value;
    public string Value {
      get { return _Value; }
    }
  }

  #region State
  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class FormulaAttribute : Attribute {
    /// <summary>
    /// Keeps the formula text as an opaque string; nothing here parses or evaluates it.
    /// </summary>
    public FormulaAttribute(string value) {
      _Value = value;
    }

    private string _Value;
    public string Value {
      get { return _Value; }
    }
  }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class ImageCssAttribute : Attribute {
    public ImageCssAttribute(string value) {
      _Value = value;
    }

    private string _Value;
    public string Value {
      get { return _Value; }
    }
  }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class DisabledOnAttribute : Attribute {
    /// <summary>
    /// Holds a condition string verbatim; like the other attributes in this region it is never
    /// interpreted by its own class.
    /// </summary>
    public DisabledOnAttribute(string value) {
      _Value = value;
    }

    private string _Value;
    public string Value {
      get { return _Value; }
    }
  }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class HintAttribute : Attribute {
    /// <summary>
    /// Hint text stored exactly as passed, null included.
    /// </summary>
    public HintAttribute(string value) {
      _Value = value;
    }

    private string _Value;
    public string Value {
      get { return _Value; }
    }
  }
  #endregion

  #region Form

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class SpanAttribute : Attribute {
    /// <summary>
    /// Int value with no bounds check; zero or negative is stored unchanged.
    /// </summary>
    public SpanAttribute(int value) {
      _Value = value;
    }

    private int _Value;
    public int Value {
      get { return _Value; }
    }
  }

  #region Group
  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class GroupAttribute : Attribute {
    /// <param name="value">默认为2,可选1至24的数字，共24列。</param>
    /// <param name="label">标题</param>
    /// <param name="desc">描述</param>
    /// <param name="labelCss">标题的样式</param>
    public GroupAttribute(int value = 2, string label = null, string desc = null, string labelCss = null) {
      // Every parameter is optional, so a bare [Group] gives Value 2 and a null label, description
      // and label style; values outside 1 to 24 are stored without complaint.
      _Value = value;
      _Label = label;
      _Desc = desc;
      _LabelCss = labelCss;
    }

    private int _Value;
    private string _Label;
    private string _Desc;
    private string _LabelCss;

    public int Value { get { return _Value; } }
    public string Label { get { return _Label; } }
    public string Desc { get { return _Desc; } }
    public string LabelCss { get { return _LabelCss; } }
  }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class GroupIsVerticalAttribute : Attribute { }

  /// <summary>
  /// The only attribute here whose targets include classes as well as fields; with Inherited =
  /// false a subclass does not pick up a class-level instance through inherited attribute lookup.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class GroupVisibleOnAttribute : Attribute {
    public GroupVisibleOnAttribute(string value) {
      _Value = value;
    }

    private string _Value;
    public string Value {
      get { return _Value; }
    }
  }

  /// <summary>
  /// Marker only; presence is the whole signal.
  /// </summary>
  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class GroupWithToolbarAttribute : Attribute { }


  /// <summary>
  /// 		<option value="xs" label="小"></option>
  /// <option value="base" label="中(默认)"></option>
  /// <option value="sm" label="大"></option>
  ///
  /// </summary>
  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class GroupGapAttribute : Attribute {
    /// <summary>
    /// Stores the gap name as free text; the constructor does not restrict it to the sizes listed
    /// in the summary.
    /// </summary>
    public GroupGapAttribute(string value) {
      _Value = value;
    }

    private string _Value;
    public string Value {
      get { return _Value; }
    }
  }
  #endregion



  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class GridAttribute : Attribute {
    /// <summary>
    /// Int value kept as given, with no bounds check.
    /// </summary>
    public GridAttribute(int value) {
      _Value = value;
    }

    private int _Value;
    public int Value {
      get { return _Value; }
    }
  }
  #endregion

  /// <summary>
  /// Tooltip text stored verbatim.
  /// </summary>
  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class TooltipAttribute : Attribute {
    public TooltipAttribute(string value) {
      _Value = value;
    }

    private string _Value;
    public string Value {
      get { return _Value; }
    }
  }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class ConfirmAttribute : Attribute {
    /// <summary>
    /// Message stored verbatim; null and empty strings are both kept.
    /// </summary>
    public ConfirmAttribute(string value) {
      _Value = value;
    }

    private string _Value;
    public string Value {
      get { return _Value; }
    }
  }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class MapAttribute : Attribute {
    /// <summary>
    /// Single string held as Value with no validation.
    /// </summary>
    public MapAttribute(string value) {
      _Value = value;
    }

    private string _Value;
    public string Value {
      get { return _Value; }
    }
  }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class TextAttribute : Attribute {
    /// <summary>
    /// With this constructor only Value is set, and OnText and OffText stay null.
    /// </summary>
    public TextAttribute(string value) {
      _Value = value;
    }

    /// <summary>
    /// The two-string form fills OnText and OffText and leaves Value null, so [Text("on", "off")]
    /// has a null Value; the argument count decides which properties carry data.
    /// </summary>
    public TextAttribute(string onText, string offText) {
      _OnText = onText;
      _OffText = offText;
    }

    private string _Value;
    private string _OnText;
    private string _OffText;

    public string Value {
      get { return _Value; }
    }

    public string OnText {
      get { return _OnText; }
    }

    public string OffText {
      get { return _OffText; }
    }
  }

  /// <summary>
  /// 手动设定的组件Id
  /// 谨慎使用
  /// </summary>
  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class IdAttribute : Attribute {
    /// <summary>
    /// Stores the identifier string without any uniqueness check, so two fields may carry the same
    /// value.
    /// </summary>
    public IdAttribute(string value) {
      _Value = value;
    }

    private string _Value;
    public string Value {
      get { return _Value; }
    }
  }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class TplAttribute : Attribute {
    /// <summary>
    /// Template text kept verbatim and not parsed here.
    /// </summary>
    public TplAttribute(string value) {
      _Value = value;
    }

    private string _Value;
    public string Value {
      get { return _Value; }
    }
  }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class WrapperAttribute : Attribute {
    public WrapperAttribute(string value) {
      _Value = value;
    }

    private string _Value;
    public string Value {
      get { return _Value; }
    }
  }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class MenuTplAttribute : Attribute {
    public MenuTplAttribute(string value) {
      _Value = value;
    }

    private string _Value;
    public string Value {
      get { return _Value; }
    }
  }



  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class PlaceholderAttribute : Attribute {
    public PlaceholderAttribute(string value) {
      _Value = value;
    }

    private string _Value;
    public string Value {
      get { return _Value; }
    }
  }

  /// <summary>
  /// Kept separate from the plain placeholder attribute; a field may carry both because they are
  /// different types.
  /// </summary>
  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class StaticPlaceholderAttribute : Attribute {
    public StaticPlaceholderAttribute(string value) {
      _Value = value;
    }

    private string _Value;
    public string Value {
      get { return _Value; }
    }
  }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class StaticSchemaAttribute : Attribute {
    public StaticSchemaAttribute(string value) {
      _Value = value;
    }

    private string _Value;
    public string Value {
      get { return _Value; }
    }
  }

  /// <summary>
  /// 来自网络
  /// </summary>
  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class ServiceAttribute : Attribute {
    /// <summary>
    /// Unlike its neighbours, the single string is exposed as Api rather than Value.
    /// </summary>
    public ServiceAttribute(string api) {
      _Api = api;
    }

    private string _Api;
    public string Api { get { return _Api; } }
  }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class SourceAttribute : Attribute {
    public SourceAttribute(string value) {
      _Value = value;
    }

    private string _Value;
    public string Value {
      get { return _Value; }
    }
  }

  /// <summary>
  /// amis组件的样式
  /// </summary>
  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class CssAttribute : Attribute {
    /// <summary>
    /// Style string stored unchanged; the column and panel style attributes below are separate
    /// types, so a field may carry several of them.
    /// </summary>
    public CssAttribute(string value) {
      _Value = value;
    }

    private string _Value;
    public string Value {
      get { return _Value; }
    }
  }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class SmAttribute : Attribute {
    /// <summary>
    /// Int stored as given, with no range check.
    /// </summary>
    public SmAttribute(int value) {
      _Value = value;
    }

    private int _Value;
    public int Value {
      get { return _Value; }
    }
  }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class ColumnCssAttribute : Attribute {
    public ColumnCssAttribute(string value) {
      _Value = value;
    }

    private string _Value;
    public string Value {
      get { return _Value; }
    }
  }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class PanelCssAttribute : Attribute {
    public PanelCssAttribute(string value) {
      _Value = value;
    }

    private string _Value;
    public string Value {
      get { return _Value; }
    }
  }

  #region Grid
  /// <summary>
  /// The marker attributes from here on carry no data; each may appear once per field, and only
  /// presence matters.
  /// </summary>
  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class VBottomAttribute : Attribute { }

  #endregion

  #region Flex
  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class VerticalAttribute : Attribute { }
  #endregion

  #region Form
  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class LineAttribute : Attribute { }
  #endregion

  #region Panel
  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class ChromeAttribute : Attribute { }
  #endregion

  #region Cards
  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class TiledAttribute : Attribute { }
  #endregion

  #region Table
  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class CardAttribute : Attribute { }
  #endregion

  #region Table & List
  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class MultiAttribute : Attribute { }
  #endregion

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class NoDragableAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class InlineUseAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class InlineDisAttribute : Attribute { }

  #region Colors
  /// <summary>
  /// The colour markers are separate types, so nothing here prevents one field from carrying
  /// several of them at once.
  /// </summary>
  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class PrimaryAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class SecondaryAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class InfoAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class WarningAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class SuccessAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class DangerAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class DarkAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class LightAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  public class LinkAttribute : Attribute { }


  #endregion
}
