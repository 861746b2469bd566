/*
 * Describes a cards component: a header built from optional strings, a list of name and label body
 * fields, and optional action commands, all gathered into one card object inside the rendered
 * component.
 */
using Newtonsoft.Json.Linq;

namespace SynoLio.Amis {
  /// <summary>
  /// 渲染结果:
  /// "header": {
  ///"title": "标题内容",
  ///"subTitle": "子标题内容",
  ///"subTitlePlaceholder": 副标题为空时的占位文本,
  ///"avatar": "头像地址",
  ///"avatarClassName": "头像的样式类名"
  /// },
  /// </summary>
  public class CardHeader {
    internal JObject Render() {
      JObject obj = new JObject();
      Common.AddExists(obj, "title", Title);
      Common.AddExists(obj, "subTitle", SubTitle);
      Common.AddExists(obj, "subTitlePlaceholder", SubTitlePlaceholder);
      Common.AddExists(obj, "avatar", Avatar);
      Common.AddExists(obj, "avatarClassName", AvatarCss);

      return obj;
    }
    public string Title { get; set; }
    public string SubTitle { get; set; }
    public string SubTitlePlaceholder { get; set; }
    public string Avatar { get; set; }
    public string AvatarCss { get; set; }
  }

  /// <summary>
  /// 渲染结果:
  /// "card": {
  ///	"header": {},
  ///	"body": [],
  ///	"actions": []
  /// }
  /// </summary>
  public class CompCards : Component, ICanSetValue {
    private Command[] _BodyActions;

    internal override bool DefaultRenderName() {
      return false;
    }
    internal override string GetCompType() {
      return "cards";
    }
    /// <summary>
    /// The card object is rebuilt on each render and written with the indexer, which replaces any
    /// existing card entry instead of throwing as Add does on a duplicate key.
    /// </summary>
    internal override void DoRenderComps(JObject comp) {
      base.DoRenderComps(comp);
      JObject card = new JObject();
      if (Header != null) {
        card.Add("header", Header.Render());
      }

      // body is always written, as an empty array when AddBodyItem was never called, while header
      // and actions are omitted when unset.
      card.Add("body", _BodyItems);

      if (_BodyActions != null) {
        card.Add("actions", Common.GetJsonComps(_BodyActions));
      }

      comp["card"] = card;
    }
    private JArray _BodyItems = new JArray();

    public void AddBodyItem(string name, string label) {
      JObject field = new JObject();
      field.Add("name", name);
      field.Add("label", label);
      _BodyItems.Add(field);
    }

    /// <summary>
    /// Replaces any earlier list; calling it with no arguments stores an empty array, which still
    /// renders an empty actions entry.
    /// </summary>
    public void SetActionList(params Command[] actionList) {
      _BodyActions = actionList;
    }

    public CardHeader Header { get; set; }

  }
}
