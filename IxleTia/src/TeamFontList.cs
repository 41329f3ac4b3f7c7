/*
 * Carries a team font query result split into current entries and expired entries, each a
 * TeamFontItem list. Base constructors create error results or load from a reader.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using iHawkAppLibrary;

#endregion

namespace IxleTia
{
    [Serializable]
    public class TeamFontList : BaseDataEntity
    {
        public TeamFontList()
        {
        }

        public TeamFontList(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {
        }

        public TeamFontList(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        {
        }

        public TeamFontList(IDataReader dataReader) : base(dataReader)
        {
        }

        public List<TeamFontItem> List { get; set; }
        /// <summary>
        /// Both lists stay null unless a caller assigns them.
        /// </summary>
        public List<TeamFontItem> ExpiredList { get; set; }
    }
}
