/*
 * Defines the amis date and time pickers: each class sets its component type and, where needed, a
 * display or value format before the base Input renders it. InputDate, InputDateTime and InputTime
 * copy their ValueFormat from AmisGlobal.DefaultUI during DoCreate, so changing those defaults
 * before components are created changes each such picker. The range classes add extraName, and
 * InputYearMonth and InputMonth share one amis type, differing only in inputFormat.
 */
using Newtonsoft.Json.Linq;
using System;

namespace SynoLio.Amis
{
    /// <summary>
    /// 日期选择框
    /// </summary>
    public class InputDate : Input
    {
        internal override string GetCompType()
        {
            return "input-date";
        }

        internal override string GetDateTimeTag()
        {
            return "Date";
        }

        internal override void DoCreate()
        {
            base.DoCreate();
            // Runs after base.DoCreate, so this assignment comes last; with the global defaults
            // the format is YYYY-MM-DD.
            ValueFormat = AmisGlobal.DefaultUI.InputDate_ValueFormat;
        }

        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
            // Min and max dates pass through as the given strings; nothing here checks them
            // against ValueFormat.
            Common.AddExists(comp, "maxDate", MaxDate);
            Common.AddExists(comp, "minDate", MinDate);
        }

        public string MaxDate { get; set; }
        public string MinDate { get; set; }

        public string Value
        {
            get { return Convert.ToString(GetValue()); }
            set { SetValue(value); }
        }
    }

    /// <summary>
    /// 日期时间选择框
    /// </summary>
    public class InputDateTime : InputDate
    {
        /// <summary>
        /// Inherits minDate and maxDate; its value format joins the date and time defaults, so the
        /// selected time is kept.
        /// </summary>
        internal override string GetCompType()
        {
            return "input-datetime";
        }

        internal override string GetDateTimeTag()
        {
            return "DateTime";
        }

        internal override void DoCreate()
        {
            base.DoCreate();
            // base.DoCreate first stores the date format and this line replaces it; with defaults
            // the result is "YYYY-MM-DD" + " " + "HH:mm" = "YYYY-MM-DD HH:mm".
            ValueFormat = AmisGlobal.DefaultUI.InputDate_ValueFormat + " " + AmisGlobal.DefaultUI.InputTime_ValueFormat;
        }

        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
        }
    }

    /// <summary>
    /// 时间选择框
    /// </summary>
    public class InputTime : Input
    {
        internal override string GetCompType()
        {
            return "input-time";
        }

        internal override string GetDateTimeTag()
        {
            return "Time";
        }

        internal override void DoCreate()
        {
            base.DoCreate();
            // With defaults this is HH:mm; InputTime derives from Input directly, so it gets no
            // minDate or maxDate.
            ValueFormat = AmisGlobal.DefaultUI.InputTime_ValueFormat;
        }

        public string Value
        {
            get { return Convert.ToString(GetValue()); }
            set { SetValue(value); }
        }
    }

    /// <summary>
    /// 年月选择框
    /// </summary>
    public class InputYearMonth : Input
    {
        internal override string GetCompType()
        {
            return "input-month";
        }

        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
            // Same amis type as InputMonth; the YYYY-MM input format is what makes this a
            // year-month picker.
            comp.Add("inputFormat", "YYYY-MM");
        }

        public string Value
        {
            get { return Convert.ToString(GetValue()); }
            set { SetValue(value); }
        }
    }

    /// <summary>
    /// 月份选择框
    /// </summary>
    public class InputMonth : Input
    {
        internal override string GetCompType()
        {
            return "input-month";
        }

        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
            // An MM input format limits the picker to the month alone; compare InputYearMonth.
            comp.Add("inputFormat", "MM");
        }

        public string Value
        {
            get { return Convert.ToString(GetValue()); }
            set { SetValue(value); }
        }
    }

    /// <summary>
    /// 日期范围选择框
    /// </summary>
    public class InputDateRange : Input
    {
        internal override string GetCompType()
        {
            return "input-date-range";
        }

        internal override void DoRenderProps(JObject comp)
        {
            base.DoRenderProps(comp);
            // ExtraName names a second field for the end value and is written through
            // Common.AddExists.
            Common.AddExists(comp, "extraName", ExtraName);
        }

        /// <summary>
        /// 额外的结束值 
        /// </summary>
        public string ExtraName { get; set; }

        /// <summary>
        /// 开始日期与结束日期
        /// </summary>
        public string Value
        {
            get { return Convert.ToString(GetValue()); }
            set { SetValue(value); }
        }
    }

    /// <summary>
    /// 日期时间范围选择框
    /// </summary>
    public class InputDateTimeRange : InputDateRange
    {
        /// <summary>
        /// Inherits extraName handling from InputDateRange and changes only the type.
        /// </summary>
        internal override string GetCompType()
        {
            return "input-datetime-range";
        }
    }

    /// <summary>
    /// 年月范围选择
    /// </summary>
    public class InputMonthRange : Input
    {
        internal override string GetCompType()
        {
            return "input-month-range";
        }

        /// <summary>
        /// Unlike InputDateRange this range has no extraName; the value stays a single string.
        /// </summary>
        public string Value
        {
            get { return Convert.ToString(GetValue()); }
            set { SetValue(value); }
        }
    }
}
