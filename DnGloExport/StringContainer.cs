using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;


namespace DnGloExport
{
    /// <summary>
    /// StringContainer holds 1 list for 1 source language and as much lists, as targetlanguages are added.
    /// The lists are of the same size, but contain string.empty Strings, wherever it is for whatever reason necessary.
    /// </summary>
    public class StringContainer: IEnumerator, IEnumerable
    {
        /// <summary>
        /// The actual Values
        /// </summary>
        private List<List<string>> m_Strings = new List<List<string>>();
        /// <summary>
        /// the Languages
        /// </summary>
        private List<CultureInfo> m_Langs = new List<CultureInfo>();
        /// <summary>
        /// Used for the Enumerator Interface...
        /// </summary>
        private int m_EnumCounter = -1;

        /// <summary>
        /// Create a StringContainer with a empty List of source Language
        /// </summary>
        public StringContainer(CultureInfo sourceCi)
        {
            // Column 0 always holds source strings; every target column has the same number of
            // entries as column 0.
            m_Langs.Add(sourceCi);
            m_Strings.Add(new List<string>());
        }
        /// <summary>
        /// Adds a String to the Container - does not add duplicates
        /// </summary>
        /// <param name="source"></param>
        public void AddString(string source, string target, CultureInfo targetCi)
        {
            int i = 0;
            bool foundsource = false;
            // A linear search on each call, so adding n strings costs on the order of n squared
            // comparisons.
            for (i = 0; i < m_Strings[0].Count; i++)
            {
                if (source == m_Strings[0][i])
                {
                    foundsource = true;
                    break;
                }
            }
            if (!foundsource)
            {
                // GetCol runs before AddSourceString, so a new target column is padded first and
                // then gets its slot from the new source row.
                int ci = GetCol(targetCi);
                int si = AddSourceString(source);
                // A new source row fills only this target column; the other columns keep the empty
                // padding.
                m_Strings[ci][si] = target;
            }
            else
            {
                // A duplicate source only updates its translation; the row itself is not added
                // again.
                SetTarget(target, targetCi, i);
            }
        }

        public CultureInfo[] GetLanguages()
        {
            return m_Langs.ToArray();
        }

        /// <summary>
        /// Adds a SourceString to all Lists. and then returns its index.
        /// </summary>
        /// <returns>index of the source string in the first List</returns>
        private int AddSourceString(string source)
        {
            m_Strings[0].Add(source);
            for (int i = 1; i < m_Strings.Count; i++)
            {
                while (m_Strings[0].Count > m_Strings[i].Count)
                {
                    m_Strings[i].Add(string.Empty);
                }
            }
            return m_Strings[0].Count - 1;
        }

        /// <summary>
        /// Sets the target translation for a sourcestring, which is found through the index argument.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        private void SetTarget(string target, CultureInfo targetCi, int index)
        {
            int ci = GetCol(targetCi);
            // An empty target never overwrites an existing translation, so the first non-empty
            // value is kept until a later non-empty one replaces it.
            if (target != string.Empty)
            {
                m_Strings[ci][index] = target;
            }
        }
        /// <summary>
        /// Adds a TargetLanguage (and a list for that) and returns its index
        /// </summary>
        /// <param name="inf"></param>
        /// <returns></returns>
        private int AddTargetLang(CultureInfo inf)
        {
            m_Langs.Add(inf);
            m_Strings.Add(new List<string>());
            // Pads every target column up to the source count so that indexes from column 0 are
            // valid in all columns.
            for (int i = 1; i < m_Strings.Count; i++)
            {
                while (m_Strings[0].Count > m_Strings[i].Count)
                {
                    m_Strings[i].Add(string.Empty);
                }
            }
            return m_Langs.Count - 1;
        }

        private int GetCol(CultureInfo inf)
        {
            // CultureInfo equality decides the column; an unknown culture adds a new column.
            if (m_Langs.Contains(inf))
            {
                return m_Langs.IndexOf(inf);
            }
            else
            {
                return this.AddTargetLang(inf);
            }
        }

        #region iEnumerator Members

        /// <summary>
        /// Returns a new array each time, one entry per column in the same order as GetLanguages.
        /// </summary>
        public object Current
        {
            get
            {
                string[] current = new string[m_Strings.Count];
                for (int i = 0; i < m_Strings.Count; i++)
                {
                    current[i] = m_Strings[i][m_EnumCounter];
                }
                return current;
            }
        }

        /// <summary>
        /// go to next item
        /// </summary>
        /// <returns></returns>
        public bool MoveNext()
        {
            // Stops at the source count; an empty container yields no rows.
            bool result = m_EnumCounter + 1 < m_Strings[0].Count;
            if (result)
            {
                m_EnumCounter++;
            }
            return result;
        }
        /// <summary>
        /// reset the enumerator
        /// </summary>
        public void Reset()
        {
            m_EnumCounter = -1;
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Each enumeration gets its own copy of the container as enumerator, over the same lists
        /// and with its own counter, so the container can be enumerated again and in nested loops.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            StringContainer enumerator = (StringContainer)MemberwiseClone();
            enumerator.Reset();
            return enumerator;
        }

        #endregion
    }
}
