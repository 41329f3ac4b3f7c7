/*
 * Holds fonts as a tree: a FontItem whose IsGroup is true may nest another FontList in Children.
 * The filters, counts and lookups recurse through those nested lists, except GetFontItem and
 * SortByProductName, which stay at the top level. The read-only properties and Get methods build
 * fresh FontList results that hold the same FontItem objects as the source, so a flag changed
 * through one list is seen through the other. The Set methods write IsActivated or IsFavorited
 * onto those shared objects in place. ActivatedFontList, FavoritedFontList and the count
 * properties later read those flags, so they reflect only flags set before they are called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using iHawkAppLibrary;

namespace IxleTia
{
    /// <summary>
    /// All filters and counts walk groups recursively and return only leaf fonts; every result is a
    /// new list.
    /// </summary>
    [Serializable]
    public class FontList : List<FontItem>
    {
        public FontList()
        {
        }

        /// <summary>
        /// An empty list that carries the error of a failed call.
        /// </summary>
        public FontList(bool exception, string exceptionMessage)
        {
            Exception = exception;
            ExceptionMessage = exceptionMessage;
        }

        #region Properties
        /// <summary>
        /// Only the two-argument constructor sets this, and nothing else in this class reads it.
        /// The lists returned by filters and lookups start with it false even when the source list
        /// carries an error.
        /// </summary>
        public bool Exception { get; set; }

        public string ExceptionMessage { get; set; }

        /// <summary>
        /// Counts leaf fonts only; empty or null groups add zero.
        /// </summary>
        [JsonIgnore]
        public int FontCount
        {
            get
            {
                // For [A, group G of [B, group H of [C]], group E with null Children], the walk
                // adds 1 for A, 2 from G through H, and 0 for E, giving 3.
                int count = 0;

                foreach (var item in this)
                {
                    if (item.IsGroup)
                    {
                        if (item.Children != null && item.Children.Count > 0)
                        {
                            count += item.Children.FontCount;
                        }
                    }
                    else
                    {
                        count++;
                    }
                }

                return count;
            }
        }

        /// <summary>
        /// Walks the same branches as ActivatedFontList, so the value always equals
        /// ActivatedFontList.Count; a group's own IsActivated flag is never read.
        /// </summary>
        [JsonIgnore]
        public int ActivatedFontCount
        {
            get
            {
                int count = 0;

                foreach (var item in this)
                {
                    if (item.IsGroup)
                    {
                        if (item.Children != null && item.Children.Count > 0)
                        {
                            count += item.Children.ActivatedFontCount;
                        }
                    }
                    else if (item.IsActivated)
                    {
                        count++;
                    }
                }

                return count;
            }
        }

        [JsonIgnore]
        public FontList ActivatedFontList
        {
            get
            {
                // Results are collected depth-first in list order, so for [A, group G of [B, C]]
                // with A and C activated, the list is [A, C].
                var fontList = new FontList();

                foreach (var font in this)
                {
                    // A group whose Children is null is skipped, because the else branch also
                    // requires !IsGroup.
                    if (font.IsGroup && font.Children != null)
                    {
                        fontList.AddRange(font.Children.ActivatedFontList);
                    }
                    else if (!font.IsGroup && font.IsActivated)
                    {
                        fontList.Add(font);
                    }
                }

                return fontList;
            }
        }

        [JsonIgnore]
        public FontList FavoritedFontList
        {
            get
            {
                // Mirrors ActivatedFontList with IsFavorited, including skipping groups whose
                // Children is null.
                var fontList = new FontList();

                foreach (var font in this)
                {
                    if (font.IsGroup && font.Children != null)
                    {
                        fontList.AddRange(font.Children.FavoritedFontList);
                    }
                    else if (!font.IsGroup && font.IsFavorited)
                    {
                        fontList.Add(font);
                    }
                }

                return fontList;
            }
        }

        [JsonIgnore]
        public FontList AuthorizedFontList
        {
            get
            {
                // Only IsAuthed is tested; IsFontAuth and IsDemoAuth are not read here.
                var list = new FontList();

                foreach (var font in this)
                {
                    // Unlike the filters above, this else branch has no !IsGroup check, so a group
                    // with null Children is added when IsAuthed is set.
                    if (font.IsGroup && font.Children != null)
                    {
                        list.AddRange(font.Children.AuthorizedFontList);
                    }
                    else if (font.IsAuthed)
                    {
                        list.Add(font);
                    }
                }

                return list;
            }
        }

        public FontList CommercialFreeList
        {
            get
            {
                // A leaf is kept only when IsFree is true and FreeTag is null, empty or
                // whitespace, so a font with IsFree and FreeTag "x" is left out. As in
                // AuthorizedFontList, the second branch has no !IsGroup check, so a group with
                // null Children that meets both tests is added.
                var freeList = new FontList();

                foreach (var font in this)
                {
                    if (font.IsGroup && font.Children != null)
                    {
                        freeList.AddRange(font.Children.CommercialFreeList);
                    }
                    else if (font.IsFree && string.IsNullOrWhiteSpace(font.FreeTag))
                    {
                        freeList.Add(font);
                    }
                }

                return freeList;
            }
        }

        public FontList MemberFontList
        {
            get
            {
                var fontList = new FontList();

                foreach (var font in this)
                {
                    // This else branch has no !IsGroup check either, so a group with null Children
                    // can be added.
                    if (font.IsGroup && font.Children != null)
                    {
                        fontList.AddRange(font.Children.MemberFontList);
                    }
                    else if (font.IsMemberFont)
                    {
                        fontList.Add(font);
                    }
                }

                return fontList;
            }
        }
        #endregion

        #region Private Classes
        /// <summary>
        /// Compares with the current culture and StringSort; a null ProductName sorts before any
        /// non-null name, and two nulls compare equal.
        /// </summary>
        class ComparerFontItemProductName : IComparer<FontItem>
        {
            public int Compare(FontItem x, FontItem y)
            {
                // Culture-aware string sort on ProductName, so the order depends on the current
                // culture.
                return string.Compare(x.ProductName, y.ProductName, System.Globalization.CultureInfo.CurrentCulture, System.Globalization.CompareOptions.StringSort);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Sorts this list in place at the top level only: groups are placed by their own
        /// ProductName, and their Children keep their order. List.Sort is not stable, so fonts with
        /// equal names may swap places.
        /// </summary>
        public void SortByProductName()
        {
            Sort(new ComparerFontItemProductName());
        }

        /// <summary>
        /// Fuzzy mode is a case-insensitive substring match; exact mode is case-sensitive. A null
        /// ProductName throws in fuzzy mode.
        /// </summary>
        public FontList GetFontListByName(string fontName, bool fuzzy)
        {
            // ToUpper uses the current culture on both sides. Fuzzy "ari" matches "Arial" while
            // exact "arial" does not. In fuzzy mode a null fontName throws at the first leaf; in
            // exact mode it matches leaves whose ProductName is null.
            var list = new FontList();

            foreach (var font in this)
            {
                if (font.IsGroup)
                {
                    if (font.Children != null)
                    {
                        list.AddRange(font.Children.GetFontListByName(fontName, fuzzy));
                    }
                }
                else if (fuzzy)
                {
                    if (font.ProductName.ToUpper().Contains(fontName.ToUpper()))
                    {
                        list.Add(font);
                    }
                }
                else if (font.ProductName == fontName)
                {
                    list.Add(font);
                }
            }

            return list;
        }

        /// <summary>
        /// Matches ProductName, ProductSetName or ProductFileName; exact mode compares upper-cased
        /// text, so it ignores case. Blank fields never match.
        /// </summary>
        public FontList GetFontListByKey(string key, bool fuzzy)
        {
            var list = new FontList();

            foreach (var font in this)
            {
                if (font.IsGroup)
                {
                    if (font.Children != null)
                    {
                        list.AddRange(font.Children.GetFontListByKey(key, fuzzy));
                    }
                }
                else if (fuzzy)
                {
                    // A blank field is skipped before ToUpper runs, so null names never throw
                    // here. The key is upper-cased for each field tested, and a null key throws
                    // only once a non-blank field is reached. Fuzzy "set" matches a ProductSetName
                    // of "SetA".
                    if ((!string.IsNullOrWhiteSpace(font.ProductName) && font.ProductName.ToUpper().Contains(key.ToUpper()))
                        || (!string.IsNullOrWhiteSpace(font.ProductSetName) && font.ProductSetName.ToUpper().Contains(key.ToUpper()))
                        || (!string.IsNullOrWhiteSpace(font.ProductFileName) && font.ProductFileName.ToUpper().Contains(key.ToUpper())))
                    {
                        list.Add(font);
                    }
                }
                else if ((!string.IsNullOrWhiteSpace(font.ProductName) && string.Equals(font.ProductName.ToUpper(), key.ToUpper(), StringComparison.Ordinal))
                         || (!string.IsNullOrWhiteSpace(font.ProductSetName) && string.Equals(font.ProductSetName.ToUpper(), key.ToUpper(), StringComparison.Ordinal))
                         || (!string.IsNullOrWhiteSpace(font.ProductFileName) && string.Equals(font.ProductFileName.ToUpper(), key.ToUpper(), StringComparison.Ordinal)))
                {
                    // In exact mode "a.ttf" matches a ProductFileName of "A.TTF", because both
                    // sides are upper-cased before the ordinal compare.
                    list.Add(font);
                }
            }

            return list;
        }

        /// <summary>
        /// fontIdList must not be null; each lookup is linear in its length.
        /// </summary>
        public FontList GetFontListByIdList(List<int> fontIdList)
        {
            // Order follows the tree, not fontIdList: ids [5, 3] over fonts [3, 5] give [3, 5].
            // Duplicate ids add nothing extra, but a font object placed in two groups is returned
            // twice.
            var list = new FontList();

            foreach (var font in this)
            {
                if (font.IsGroup)
                {
                    if (font.Children != null)
                    {
                        list.AddRange(font.Children.GetFontListByIdList(fontIdList));
                    }
                }
                else if (fontIdList.Contains(font.Id))
                {
                    list.Add(font);
                }
            }

            return list;
        }

        /// <summary>
        /// Depth-first search; returns the first leaf with that id, or null when none is found.
        /// </summary>
        public FontItem GetFontItemById(int fontId)
        {
            foreach (var font in this)
            {
                if (font.IsGroup)
                {
                    // A null Children yields null through ?. and the loop moves on. A group's own
                    // Id is never compared, so a group sharing the id is not returned.
                    var childFont = font.Children?.GetFontItemById(fontId);

                    if (childFont != null)
                    {
                        return childFont;
                    }
                }
                else
                {
                    if (font.Id == fontId)
                    {
                        return font;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Looks only at the top level and does not descend into groups.
        /// </summary>
        public FontItem GetFontItem(int id, string productName, bool isPrivate)
        {
            // There is no IsGroup check, so a top-level group can be returned itself. All three
            // values must match, with ProductName compared case-sensitively; otherwise the result
            // is null.
            return this.FirstOrDefault(fontItem => fontItem.Id == id && fontItem.ProductName == productName && fontItem.IsPrivate == isPrivate);
        }

        public FontList GetFontListByFontTagList(FontTagList fontTagList)
        {
            // Each tag's own Id is used; its IsChecked flag and Children are not read, so the tag
            // list is treated as flat. With tags of ids 2 and 5, a font tagged [1, 2, 5] matches
            // and one tagged [2] does not.
            var result = new FontList();

            foreach (var fontItem in this)
            {
                if (fontItem.IsGroup)
                {
                    if (fontItem.Children != null)
                    {
                        result.AddRange(fontItem.Children.GetFontListByFontTagList(fontTagList));
                    }
                }
                else
                {
                    // A font matches only if it has every tag; an empty tag list matches all
                    // fonts, and a null FontTagIdList throws.
                    if (fontTagList.All(fontTagItem => fontItem.FontTagIdList.Contains(fontTagItem.Id)))
                    {
                        result.Add(fontItem);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Only sets flags and never clears them, so fonts already activated stay activated. Empty
        /// input does nothing.
        /// </summary>
        public void SetActivated(FontList activatedFontList)
        {
            if (Count == 0 || activatedFontList == null || activatedFontList.Count == 0)
            {
                return;
            }

            // Fonts are changed in place, so the flag also shows in any list built earlier from
            // this one, such as a prior GetFontListByName result.
            foreach (var font in this)
            {
                if (font.IsGroup)
                {
                    font.Children?.SetActivated(activatedFontList);
                }
                else
                {
                    foreach (var activatedFont in activatedFontList)
                    {
                        // Fonts with a positive id match on id plus privacy; the rest fall back to
                        // matching by ProductName.
                        if (font.Id > 0)
                        {
                            // A font with Id 7 that is not private matches an entry with Id 7 that
                            // is not private, but not one with Id 7 that is private. A font with a
                            // positive id is never matched by name, even when the entry's name is
                            // the same.
                            if (font.Id == activatedFont.Id && font.IsPrivate == activatedFont.IsPrivate)
                            {
                                font.IsActivated = true;

                                // The flag is only ever set true, so stopping at the first
                                // matching entry changes nothing but the work done.
                                break;
                            }
                        }
                        else
                        {
                            if (activatedFont.ProductName == font.ProductName)
                            {
                                font.IsActivated = true;

                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Matches by ProductName alone, ignoring id and privacy.
        /// </summary>
        public void SetActivatedFontList(FontList activatedFontList)
        {
            // Unlike in SetActivated, a font with Id 7 is activated by any entry sharing its
            // ProductName, whatever that entry's id or privacy. A null ProductName matches an
            // entry whose ProductName is also null.
            if (Count == 0 || activatedFontList == null || activatedFontList.Count == 0)
            {
                return;
            }

            foreach (var font in this)
            {
                if (font.IsGroup)
                {
                    font.Children?.SetActivatedFontList(activatedFontList);
                }
                else
                {
                    foreach (var activatedFont in activatedFontList)
                    {
                        if (activatedFont.ProductName == font.ProductName)
                        {
                            font.IsActivated = true;

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same matching rules as SetActivated, applied to IsFavorited; it only sets the flag and
        /// never clears it.
        /// </summary>
        public void SetFavorited(FontList favoritedFontList)
        {
            if (Count == 0 || favoritedFontList == null || favoritedFontList.Count == 0)
            {
                return;
            }

            foreach (var font in this)
            {
                if (font.IsGroup)
                {
                    // Groups with null Children are passed over by ?., and each nested list
                    // applies the same early-return checks, so an empty group returns at once.
                    font.Children?.SetFavorited(favoritedFontList);
                }
                else
                {
                    foreach (var favoritedFont in favoritedFontList)
                    {
                        // An id of zero or less falls back to ProductName, as in SetActivated, so
                        // two such fonts with the same name are both marked by one entry.
                        if (font.Id > 0)
                        {
                            if (font.Id == favoritedFont.Id && font.IsPrivate == favoritedFont.IsPrivate)
                            {
                                font.IsFavorited = true;

                                break;
                            }
                        }
                        else
                        {
                            if (favoritedFont.ProductName == font.ProductName)
                            {
                                font.IsFavorited = true;

                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks favorites by ProductName alone.
        /// </summary>
        public void SetFavoritedFontList(FontList favoritedFontList)
        {
            if (Count == 0 || favoritedFontList == null || favoritedFontList.Count == 0)
            {
                return;
            }

            foreach (var font in this)
            {
                if (font.IsGroup)
                {
                    font.Children?.SetFavoritedFontList(favoritedFontList);
                }
                else
                {
                    foreach (var favoritedFont in favoritedFontList)
                    {
                        // Any entry with the same ProductName marks the font, regardless of id or
                        // IsPrivate, so a private and a public font sharing one name are both
                        // favorited.
                        if (favoritedFont.ProductName == font.ProductName)
                        {
                            font.IsFavorited = true;

                            break;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
