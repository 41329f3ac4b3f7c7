/*
 * Describes one font product, its publishing, licensing, tagging and grouping state, and builds
 * URLs and paths for its file and preview images from that state. The entity comes from a data
 * reader through the base class or from JSON through GetEntityByJson, which returns an
 * error-flagged instance instead of throwing. The URL and path builders read ProductFileName,
 * ProductSetName, Version, IsPrivate and PreviewFileUrl, so those properties must be filled before
 * they are called. Each preview builder derives the same base name: the file name without its last
 * extension, then the preview tag, colour tag and size, joined by underscores.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using iHawkAppLibrary;

namespace IxleTia
{
    /// <summary>
    /// Marked for runtime serialization as well, separate from the Newtonsoft JSON handling used by
    /// GetEntityByJson.
    /// </summary>
    [Serializable]
    public class FontItem : BaseDataEntity
    {
        #region Construct
        public FontItem()
        {
        }

        public FontItem(bool exception, string exceptionMessage)
            : base(exception, exceptionMessage)
        {

        }

        public FontItem(string exceptionCode, string exceptionMessage)
            : base(exceptionCode, exceptionMessage)
        {

        }

        public FontItem(IDataReader dataReader)
            :base(dataReader)
        {
        }
        #endregion

        #region Properties
        public int ApplyHot { get; set; }

        public int GroupHot { get; set; }

        public int FamilyApplyHot { get; set; }

        public int FamilyGroupHot { get; set; }

        public int Ordinal { get; set; }

        public int NameOrdinal { get; set; }

        public int AppendOrdinal { get; set; }

        public int UserOrdinal { get; set; }

        public string TopClassify { get; set; }

        public int ProductSetId { get; set; }

        public string ProductSetName { get; set; }

        public string ProductName { get; set; }

        public string PostscriptName { get; set; }

        public string DisplayName { get; set; }

        public string Format { get; set; }

        public string Version { get; set; }

        public string Copyright { get; set; }

        public string ReleaseTime { get; set; }

        public string UpdateTime { get; set; }

        public string ProductFileName { get; set; }

        public string StoreFileName { get; set; }

        public string ProductFileUrl { get; set; }

        public string ClientPreviewFileUrl { get; set; }

        public string PreviewFileUrl { get; set; }

        public string PreviewText { get; set; }

        public long ProductFileSize { get; set; }

        public string RegisterKey { get; set; }

        public bool IsOnline { get; set; }

        public bool IsPreOnly { get; set; }

        public bool IsAuthed { get; set; }

        public bool IsFree { get; set; }

        public string FreeTag { get; set; }

        public bool IsFontAuth { get; set; }

        public bool IsDemoAuth { get; set; }

        public string SaleMode { get; set; }

        public bool IsMemberFont { get; set; }

        public bool IsPrivate { get; set; }

        public string UserGuid { get; set; }

        public string OemTag { get; set; }

        public bool IsSync { get; set; }

        public bool IsLatinFont { get; set; }

        public string LanguageTag { get; set; }

        public bool IsDefault { get; set; }

        public bool IsActivated { get; set; }

        public bool IsFavorited { get; set; }

        public List<string> GroupTagList { get; set; }

        public bool IsRecommended { get; set; }

        public bool IsNewly { get; set; }

        public bool IsPrePublic { get; set; }

        public bool IsPublic { get; set; }

        public bool IsForZalveraCloud { get; set; }

        public bool IsForCloudFont { get; set; }

        public bool IsForZalveraWebsite { get; set; }

        public string Key { get; set; }

        public bool IsGroup { get; set; }

        public string GroupTag { get; set; }

        public int GroupCollectionId { get; set; }

        /// <summary>
        /// Nested fonts of the same type, so a grouped entry can hold a tree of items.
        /// </summary>
        public FontList Children { get; set; }

        public List<int> FontTagIdList { get; set; }

        public int FontTopTagId { get; set; }

        public float FontTaggedPercent { get; set; }

        public string Remark { get; set; }
        #endregion

        #region Extended Properties
        /// <summary>
        /// Kept out of JSON both ways, so it is lost on a JSON round trip.
        /// </summary>
        [JsonIgnore]
        public int ManufacturerId { get; set; }

        /// <summary>
        /// Raw file bytes are never written to or read from JSON; they exist only in memory on this
        /// instance.
        /// </summary>
        [JsonIgnore]
        public byte[] FileBuffer { get; set; }

        /// <summary>
        /// Unlike the two members above, these extended fields carry no JsonIgnore attribute, so
        /// they are serialized and parsed like the main properties.
        /// </summary>
        public string DateStampBegin { get; set; }

        public string DateStampEnd { get; set; }

        public int TopCount { get; set; }

        public int FamilyCount { get; set; }
        #endregion

        #region Public Methods
        public static FontItem GetEntityByJson(string json)
        {
            // Blank text is reported through the error flag and message rather than thrown.
            if (string.IsNullOrWhiteSpace(json))
            {
                return new FontItem
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException("json").Message,
                };
            }

            try
            {
                // A JSON literal null deserializes to null, so callers may receive null as well as
                // an error instance.
                return JsonConvert.DeserializeObject<FontItem>(json);
            }
            catch (Exception e)
            {
                return new FontItem
                {
                    Exception = true,
                    ExceptionMessage = e.Message,
                };
            }
        }

        /// <summary>
        /// Chooses between a per-user path and a versioned product path. Private example: a private
        /// header "p/", a user id "u" and a file "a.ttf" give "p/u/a.ttf". Public example: a header
        /// "h/", set "S", version "1.0" and file "a.ttf" give "h/S/1.0/a.ttf". The headers are
        /// joined by plain concatenation, so any separator after them must already be part of the
        /// header.
        /// </summary>
        public string GetRemoteFileUrl(string productFileUrlHeader, string privateProductFileUrlHeader,
            string userGuid)
        {
            return IsPrivate ? $"{privateProductFileUrlHeader}{userGuid}/{ProductFileName}" : $"{productFileUrlHeader}{ProductSetName}/{Version}/{ProductFileName}";
        }

        /// <summary>
        /// Builds a remote preview PNG URL from the preview base name, using one of three URL
        /// headers.
        /// </summary>
        public string GetRemotePreviewFile(bool fixPreviewTag, string previewTag, string colorTag, int fontSize,
            string fixPreviewFileUrlHeader, string previewFileUrlHeader, string privatePreviewFileUrlHeader, string userGuid)
        {
            // Only the text after the last dot is removed. For example, "my.font.ttf" with tags
            // "T" and "C" and size 24 becomes "my.font_T_C_24". ProductFileName must be non-null
            // and contain a dot, otherwise Substring is given -1 and throws.
            var fileName = string.Format("{0}_{1}_{2}_{3}",
                ProductFileName.Substring(0, ProductFileName.LastIndexOf('.')), previewTag, colorTag, fontSize);

            // The fix flag only changes which header a public font uses; a private font gets the
            // same per-user URL on both branches.
            if (fixPreviewTag)
            {
                return IsPrivate ? $"{privatePreviewFileUrlHeader}{userGuid}/{fileName}.png" : $"{fixPreviewFileUrlHeader}{ProductSetName}/{Version}/{fileName}.png";
            }

            return IsPrivate ? $"{privatePreviewFileUrlHeader}{userGuid}/{fileName}.png" : $"{previewFileUrlHeader}{ProductSetName}/{Version}/{fileName}.png";
        }

        /// <summary>
        /// Builds the path of a cached preview PNG in the application temp folder. When
        /// fixPreviewTag is false, the readable base name is replaced by its MD5 hash, so arbitrary
        /// tags still give a fixed-form file name.
        /// </summary>
        public string GetLocalPreviewFile(bool fixPreviewTag, string previewTag, string colorTag,
            int fontSize)
        {
            var fileName = string.Format("{0}_{1}_{2}_{3}",
                ProductFileName.Substring(0, ProductFileName.LastIndexOf('.')), previewTag, colorTag, fontSize);

            if (!fixPreviewTag)
            {
                // Hashing happens after the base name is built, so two calls with equal inputs map
                // to the same cache file.
                fileName = Md5Coder.Md5(fileName);
            }

            // The temp path and the file name are joined by plain concatenation, with no separator
            // added.
            return ApplicationManager.ApplicationDataTempPath + fileName + ".png";
        }

        /// <summary>
        /// This overload prefixes the base name with the font's own PreviewFileUrl rather than a
        /// passed header. It has no private branch, and it hashes the name when fixPreviewTag is
        /// false, in the same way as the local path builder. A hashed local name and a hashed
        /// remote name for the same inputs therefore match.
        /// </summary>
        public string GetRemotePreviewFile(bool fixPreviewTag, string previewTag, string colorTag,
            int fontSize)
        {
            var fileName = string.Format("{0}_{1}_{2}_{3}",
                ProductFileName.Substring(0, ProductFileName.LastIndexOf('.')), previewTag, colorTag, fontSize);

            if (!fixPreviewTag)
            {
                fileName = Md5Coder.Md5(fileName);
            }

            return PreviewFileUrl + fileName + ".png";
        }
        #endregion
    }
}
