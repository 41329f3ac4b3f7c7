using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Newtonsoft.Json;
using iHawkAppLibrary;

namespace IxleTia
{
    /// <summary>
    /// Describes a font tag that is either a single tag with its own font ids or a group of child
    /// tags, with display and layout settings for how the children are shown. The
    /// CheckedFontTagFontIdList getter reduces the checked state of the tag, or of its children, to
    /// one list of font ids. It uses the group's SubTagFilterType to merge children. Instances are
    /// built empty, as an error carrier from a code plus message, from a data reader, or from JSON
    /// through GetEntityByJson.
    /// </summary>
    public class FontTagItem : BaseDataEntity
    {
        #region Construct
        public FontTagItem()
        {
        }

        public FontTagItem(string exceptionCode, string exceptionMessage)
            : base(exceptionCode, exceptionMessage)
        {

        }

        public FontTagItem(IDataReader dataReader)
            :base(dataReader)
        {
        }
        #endregion

        #region Properties
        public string Name { get; set; }

        public string PinYin { get; set; }

        public string Alias { get; set; }

        public bool IsGroup { get; set; }

        public bool IsRequired { get; set; }

        public bool IsVisual { get; set; }

        public int VisualFontId { get; set; }

        public string SubNameTextImageStyle { get; set; }

        public string SubNameDisplayStyle { get; set; }

        public int SubNameRowSum { get; set; }

        public int SubNameWidth { get; set; }

        public int SubTagCountPerRow { get; set; }

        public string SubTagFilterType { get; set; }

        public string TagImageName { get; set; }

        public int GroupId { get; set; }

        public int Ordinal { get; set; }

        public bool IsChecked { get; set; }

        public List<int> FontIdList { get; set; }

        public int FontCount { get; set; }

        public FontTagList Children { get; set; }
        #endregion

        #region Extended Properties
        /// <summary>
        /// Ignored by JSON, so the computed list is never serialized and is worked out again on
        /// each read.
        /// </summary>
        [JsonIgnore]
        public List<int> CheckedFontTagFontIdList
        {
            get
            {
                // Null is the result when nothing is checked, so callers must treat null as no
                // filter or no match.
                List<int> fontIdList = null;

                // A group must have non-null Children when read, because the loop below does not
                // guard against a null collection.
                if (IsGroup)
                {
                    // Children are visited in order, so the first checked child seeds the result
                    // and later checked children are merged into it.
                    foreach (var subFontTag in Children)
                    {
                        if (subFontTag.IsChecked)
                        {
                            if (fontIdList == null)
                            {
                                // The first child's list is taken by reference, not copied. If it
                                // is the only checked child, the caller receives that child's own
                                // list object.
                                fontIdList = subFontTag.FontIdList;
                            }
                            else
                            {
                                // The rule is chosen per group. Example: checked children with
                                // [1,2,3] and [2,3,4] give [1,2,3,4] under Or and [2,3] under And;
                                // an unchecked child is skipped. For any other filter value, the
                                // later checked children are ignored and the first checked list is
                                // returned.
                                switch (SubTagFilterType)
                                {
                                    case "Or":
                                        // Union drops duplicates and keeps first-seen order,
                                        // producing a new list.
                                        fontIdList = fontIdList.Union(subFontTag.FontIdList).ToList();
                                        break;
                                    case "And":
                                        // Intersect keeps only ids present in both lists, without
                                        // duplicates, so an empty result stays empty for every
                                        // later And step.
                                        fontIdList = fontIdList.Intersect(subFontTag.FontIdList).ToList();
                                        break;
                                }
                            }
                        }
                    }
                }
                else if (IsChecked)
                {
                    // A checked non-group tag returns its own list reference; an unchecked one
                    // returns null.
                    fontIdList = FontIdList;
                }

                return fontIdList;
            }
        }
        #endregion

        #region Public Methods
        public static FontTagItem GetEntityByJson(string json)
        {
            // Blank input is reported through the flag and message. This class has no
            // flag-and-message constructor, so both properties are set directly.
            if (string.IsNullOrWhiteSpace(json))
            {
                return new FontTagItem
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException("json").Message,
                };
            }

            try
            {
                // A JSON literal null deserializes to null rather than to an error instance.
                return JsonConvert.DeserializeObject<FontTagItem>(json);
            }
            catch (Exception e)
            {
                return new FontTagItem
                {
                    Exception = true,
                    ExceptionMessage = e.Message,
                };
            }
        }
        #endregion
    }
}
