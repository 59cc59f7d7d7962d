/*
 * One table: on first use it loads Resources/<file>.txt (UTF-8, tab-separated, a header line of
 * column names, one row a line, blank lines skipped) into beans, kept in file order and keyed by
 * GetBeanKey (a repeated key keeps the last row). A row that cannot be read fails with the file and line.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LocalModels
{
    public abstract class LocalModel<TBean, TKey> where TBean : Bean.LocalBean
    {
        private List<TBean> list;
        private Dictionary<TKey, TBean> map;

        protected abstract Bean.BeanBuilder GetBuilder();

        protected abstract TKey GetBeanKey(TBean bean);

        /// <summary>
        /// The row with this key, or null when there is none.
        /// </summary>
        public TBean GetElementById(TKey id)
        {
            Load();
            TBean bean;
            return map.TryGetValue(id, out bean) ? bean : null;
        }

        /// <summary>
        /// Every row in file order; the same list each call.
        /// </summary>
        public IList<TBean> GetAllElement()
        {
            Load();
            return list;
        }

        private void Load()
        {
            if (list != null)
            {
                return;
            }
            Bean.BeanBuilder builder = GetBuilder();
            string file = builder.GetFilename();
            TextAsset asset = Resources.Load<TextAsset>(file);
            if (asset == null || asset.text == null)
            {
                throw new InvalidOperationException("Data table missing: Resources/" + file + ".txt");
            }
            List<TBean> rows = new List<TBean>();
            Dictionary<TKey, TBean> keys = new Dictionary<TKey, TBean>();
            string[] lines = asset.text.TrimStart('\uFEFF').Split('\n');
            bool header = true;
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].TrimEnd('\r');
                if (line.Trim().Length == 0)
                {
                    continue;
                }
                if (header)
                {
                    header = false;
                    continue;
                }
                TBean bean = (TBean)builder.createBean();
                try
                {
                    bean.Read(line.Split('\t'));
                }
                catch (Exception e)
                {
                    throw new FormatException(string.Format("{0}.txt line {1}: {2}", file, i + 1, e.Message), e);
                }
                rows.Add(bean);
                keys[GetBeanKey(bean)] = bean;
            }
            map = keys;
            list = rows;
        }
    }
}
