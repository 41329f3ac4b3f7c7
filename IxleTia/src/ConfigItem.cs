/*
 * Holds the client's saved settings as one JSON-serializable object, plus a static parser that
 * turns settings JSON into an instance or into an instance flagged with the error. Property
 * initializers supply the defaults, so keys missing from the JSON keep them when Json.NET builds
 * the object through the implicit parameterless constructor. The preview mode is kept in
 * PreviewTag, which is excluded from JSON and so starts at "S" after every load. SetPreviewTag
 * chooses it by index from a fixed six-entry list, and the two read-only flags test the current
 * tag against that list and against a two-entry team list.
 */
using IxleTia.Enterprise;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace IxleTia
{
    /// <summary>
    /// iHawkClient设定,系统设定,对应config.conf代号
    /// </summary>
    public class ConfigItem:iHawkAppLibrary.BaseDataEntity
    {
        #region 最近使用设定

        /// <summary>
        /// 程序启动后自动运行
        /// </summary>
        public bool Autorun { get; set; }

        /// <summary>
        /// 上次使用软件版本
        /// </summary>
        public string LastUseVersion { get; set; }

        /// <summary>
        /// 软件窗口贴边边隐藏
        /// </summary>
        public bool AutoHideWindowEdge { get; set; } = true;

        /// <summary>
        /// 软件置顶
        /// </summary>
        [DefaultValue(true)]
        public bool TopMost { get; set; } = true;

        /// <summary>
        /// 软件在任务栏显示图标
        /// </summary>
        [DefaultValue(true)]
        public bool ShowInTaskbar { get; set; } = true;


        /// <summary>
        /// 软件预览方式标识
        /// </summary>
        [JsonIgnore]
        public string PreviewTag { get; set; } = "S";

        /// <summary>
        /// 修正使用字体预览方式
        /// </summary>
        [JsonIgnore]
        public bool UseFixPreviewTag
        {
            // Compares the current PreviewTag with the six-entry list, so a value set directly on
            // PreviewTag that is not in that list, such as "X", makes this false.
            get
            {
                return _previewTags.Contains(PreviewTag);
            }
        }

        /// <summary>
        /// 修正使用团队字体预览方式
        /// </summary>
        [JsonIgnore]
        public bool TeamFontUseFixPreviewTag
        {
            get
            {
                // True only for "S" or "F". The other preview tags that SetPreviewTag can choose,
                // such as index 2 giving "Q", make this false while UseFixPreviewTag stays true.
                return _teamFontPreviewTags.Contains(PreviewTag);
            }
        }

        /// <summary>
        /// 预览字体颜色标识
        /// </summary>
        public string PreviewColorTag { get; set; } = "B";//黑色

        /// <summary>
        /// 预览字体大小
        /// </summary>
        public int PreviewFontSize { get; set; } = 32;

        /// <summary>
        /// photoshop程序名称
        /// </summary>
        public string PhotoshopExeFileName { get; set; }

        /// <summary>
        /// 以关联程序方式使用字体,快捷键
        /// </summary>
        public string SetShortcutKey { get; set; }

        /// <summary>
        /// 第一次启动新手导引
        /// </summary>
        [DefaultValue(false)]
        public bool BootUserGuide { get; set; }

        /// <summary>
        /// 使用字体完成后续引导
        /// </summary>
        [DefaultValue(false)]
        public bool EffectFontUserGuide { get; set; }

        /// <summary>
        /// 团队字体预览方式.每次预览字体数量有上限
        /// </summary>
        private readonly List<string> _teamFontPreviewTags = new List<string> { "S", "F" };

        /// <summary>
        /// 预览方案集合
        /// </summary>
        private readonly List<string> _previewTags = new List<string> { "S", "F", "Q", "M", "E", "N" };

        #endregion

        /// <summary>
        /// 交互应用类型(ps主题，dw应用中文，wpsword WPS文字,wpsppt WPS演示)
        /// </summary>
        public string InteractionAppTag
        {
            // Defaults to "ps" both for a new object and for JSON that lacks this key.
            get;
            set;
        } = "ps";

        /// <summary>
        /// 交互应用中帮助跳转标签是否可见
        /// </summary>
        [DefaultValue(true)]
        public bool InteractionHelpTipVisible
        {
            get;
            set;
        } = true;

        /// <summary>
        /// 字体使用提示
        /// </summary>
        public bool FontUseTip
        {
            get;
            set;
        } = true;

        /// <summary>
        /// 字体使用对话框提示
        /// </summary>
        public bool FontUseDialogTip
        {
            get;
            set;
        } = true;

        /// <summary>
        /// 字体授权提示集合
        /// </summary>
        public EsFontAuthRangeList EsFontAuthRangeListData
        {
            // Has no initializer, so it stays null when the JSON has no such key.
            get;
            set;
        }

        /// <summary>
        /// 通过Json解析得到对象,如果失败则直接返回对象的Exception属性为true
        /// </summary>
        /// <param name="json">json字符串</param>
        /// <returns></returns>
        public static ConfigItem GetEntityByJson(string json)
        {
            // Null, empty or whitespace-only input never reaches the parser. The caller gets a
            // fresh default item with Exception set and the standard argument-null message for the
            // json parameter.
            if (string.IsNullOrWhiteSpace(json))
            {
                return new ConfigItem
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException(nameof(json)).Message
                };
            }
            try
            {
                // Json.NET returns null for the JSON literal null, so callers need a null check as
                // well as the Exception flag.
                return JsonConvert.DeserializeObject<ConfigItem>(json);
            }
            catch (Exception e)
            {
                // Malformed JSON or a value of the wrong type ends up here, and only the parser's
                // message is kept.
                return new ConfigItem
                {
                    Exception = true,
                    ExceptionMessage = e.Message
                };
            }
        }

        /// <summary>
        /// 设定预览字体方式
        /// </summary>
        /// <param name="index">下标</param>
        public bool SetPreviewTag(int index)
        {
            // Valid indexes are 0 to 5. For example, index 3 sets "M" and returns true, while -1
            // or 6 returns false and leaves PreviewTag unchanged.
            if (index < 0 || index >= _previewTags.Count)
            {
                return false;
            }
            PreviewTag = _previewTags[index];
            return true;
        }
    }
}
