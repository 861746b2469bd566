namespace SynoLio.Amis
{
    /// <summary>
    /// 配置Amis的全局ui风格(可复写者)
    /// </summary>
    public class DefaultUI
    {
        #region Input标签风格定义
        /// <summary>
        /// 日期控件输入时的格式 默认YYYY-MM-DD
        /// </summary>
        public virtual string InputDate_ValueFormat { get; set; } = "YYYY-MM-DD";
        /// <summary>
        /// 时间控件输入时的格式 默认HH:mm
        /// </summary>
        public virtual string InputTime_ValueFormat { get; set; } = "HH:mm";
        /// <summary>
        /// Select组件值是否连接多个数据 默认false
        /// </summary>
        public virtual bool Input_JoinValues { get; set; } = false;
        /// <summary>
        /// Select组件是否最终返回value属性而不是整个选项对象 默认true
        /// </summary>
        public virtual bool Input_ExtractValue { get; set; } = true;
        /// <summary>
        /// Tree组件是否连接多个数据 默认true
        /// </summary>
        public virtual bool InputTree_JoinValues { get; set; } = true;
        /// <summary>
        /// Tree组件是否最终返回value属性而不是整个选项对象 默认true
        /// </summary>
        public virtual bool InputTree_ExtractValue { get; set; } = true;
        /// <summary>
        /// Tree组件树叶结点是否必须包含children属性 默认true
        /// </summary>
        public virtual bool InputTree_WithChildren { get; set; } = true;
        /// <summary>
        /// Tree组件是否默认展开 默认false
        /// </summary>
        public virtual bool InputTree_InitiallyOpen { get; set; } = false;
        /// <summary>
        /// Tree组件父节点是否可选 默认true
        /// </summary>
        public virtual bool InputTree_Cascade { get; set; } = true;
        /// <summary>
        /// 单选框组件在选中时的值 默认0
        /// </summary>
        public virtual object TrueValue { get; set; } = "0";
        /// <summary>
        /// 单选框组件在没选中时的值 默认1
        /// </summary>
        public virtual object FalseValue { get; set; } = "1";
        #endregion
    }
}
