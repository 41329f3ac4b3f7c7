/*
 * Holds a tree of font tags as a list in which group items keep their own child lists. Queries
 * over the tree are depth-first walks that recurse into each group's Children. Only non-group
 * items are checked, matched by name or returned, and groups act as containers. The list carries
 * its own Exception and ExceptionMessage because it derives from List rather than from the base
 * entity, so a failed load can return an empty list with the error set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace IxleTia
{
    public class FontTagList : List<FontTagItem>
    {
        public FontTagList()
        {
        }

        /// <summary>
        /// An empty list that carries the error of a failed call.
        /// </summary>
        public FontTagList(bool exception, string exceptionMessage)
        {
            Exception = exception;
            ExceptionMessage = exceptionMessage;
        }

        public bool Exception { get; set; }

        public string ExceptionMessage { get; set; }

        /// <summary>
        /// 被选中的标签列表字体标签列表
        /// </summary>
        public FontTagList CheckedFontTagList
        {
            // Builds a new flat list on every read. Adding to or removing from the result leaves
            // this tree unchanged, although the items themselves are shared.
            get
            {
                var checkedFontTagItemList = new FontTagList();
                foreach (var fontTagItem in this)
                {
                    if (fontTagItem.IsGroup)
                    {
                        // A group without children adds nothing.
                        if (fontTagItem.Children != null)
                        {
                            checkedFontTagItemList.AddRange(fontTagItem.Children.CheckedFontTagList);
                        }
                        continue;
                    }
                    if (!fontTagItem.IsChecked)
                    {
                        continue;
                    }
                    checkedFontTagItemList.Add(fontTagItem);
                }
                return checkedFontTagItemList;
            }
        }

        /// <summary>
        /// 获取满足被选中的标签列表的字体标签列表中字体Id列表
        /// </summary>
        /// <param name="fontIdList"></param>
        /// <returns></returns>
        public List<int> GetCheckedFontTagFontIdList(List<int> fontIdList)
        {
            // Narrows the given ids to those present in every checked tag. For example, input
            // [1,2,3,4] with checked tags [2,3,5] and [3,4] gives [2,3] and then [3]. If there is
            // no checked leaf and no group yields a list, the input list itself is returned.
            foreach (var fontTagItem in this)
            {
                if (fontTagItem.IsGroup)
                {
                    var newFontIdList = fontTagItem.CheckedFontTagFontIdList;
                    if (newFontIdList != null)
                    {
                        // Intersect keeps the input's order and drops duplicates, so [1,1,2]
                        // intersected with [1,2] gives [1,2].
                        fontIdList = fontIdList.Intersect(newFontIdList).ToList();
                    }
                    continue;
                }
                if (!fontTagItem.IsChecked)
                {
                    continue;
                }
                // A checked tag with no fonts is skipped instead of emptying the result.
                if (fontTagItem.FontIdList == null || fontTagItem.FontIdList.Count == 0)
                {
                    continue;
                }
                fontIdList = fontIdList.Intersect(fontTagItem.FontIdList).ToList();
            }
            return fontIdList;
        }

        /// <summary>
        /// 根据标签名进行匹配
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public List<int> GetFontIdListByFontTag(string name)
        {
            // Returns the FontIdList of the first non-group item, in depth-first order, whose Name
            // equals name exactly. Null means no match.
            foreach (var fontTagItem in this)
            {
                if (fontTagItem.IsGroup)
                {
                    var list = fontTagItem.Children.GetFontIdListByFontTag(name);
                    // A matching tag whose FontIdList is null looks the same as no match here, so
                    // the search continues with later items.
                    if (list == null)
                    {
                        continue;
                    }
                    return list;
                }
                if (fontTagItem.Name == name)
                {
                    return fontTagItem.FontIdList;
                }
            }
            return null;
        }

        /// <summary>
        /// 根据标签名获取标签
        /// </summary>
        /// <param name="name"></param>
        /// <param name="fuzzy"></param>
        /// <returns></returns>
        public FontTagItem GetFontTagItemByName(string name,bool fuzzy)
        {
            foreach (var fontTagItem in this)
            {
                if (fontTagItem.IsGroup)
                {
                    var item = fontTagItem.Children.GetFontTagItemByName(name, fuzzy);
                    if (item == null)
                    {
                        continue;
                    }
                    return item;
                }
                // Fuzzy mode uses ordinal, case-sensitive Contains, so "Song" finds "SongTi" but
                // not "songti", and the first hit in walk order wins.
                if(fuzzy)
                {
                    if (!fontTagItem.Name.Contains(name))
                    {
                        continue;
                    }
                    return fontTagItem;
                }
                if (fontTagItem.Name != name)
                {
                    continue;
                }
                return fontTagItem;
            }
            return null;
        }

        /// <summary>
        /// 设置标签栏内选中状态
        /// </summary>
        /// <param name="check"></param>
        public void SetFontTagItemCheck(bool check)
        {
            foreach (var fontTagItem in this)
            {
                // Groups are only descended into, and their own IsChecked is left unchanged.
                if (fontTagItem.IsGroup)
                {
                    if (fontTagItem.Children != null)
                    {
                        fontTagItem.Children.SetFontTagItemCheck(check);
                    }
                    continue;
                }
                fontTagItem.IsChecked = check;
            }
        }
    }
}
