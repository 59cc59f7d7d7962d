/*
 * Base of every table row (bean). The loader hands a bean one row's cells; the bean's readImpl then
 * takes them in column order through readInt / readFloat / readLocalString. Numbers are invariant,
 * an empty cell reads as 0 or "".
 */
using System;
using System.Globalization;

// Imported by GameManager; holds no types.
namespace LocalModels.LocalBean
{
}

// Imported by PlayerInfo; holds no types.
namespace Local.DataStorage
{
}

namespace LocalModels.Bean
{
    public interface BeanBuilder
    {
        LocalBean createBean();
        string GetFilename();
    }

    public abstract class LocalBean : BeanBuilder
    {
        private string[] cells;
        private int cursor;

        protected abstract bool readImpl();

        public abstract LocalBean createBean();

        public abstract string GetFilename();

        /// <summary>
        /// Fills this bean from one row's cells.
        /// </summary>
        public void Read(string[] rowCells)
        {
            cells = rowCells;
            cursor = 0;
            readImpl();
        }

        private string NextCell()
        {
            if (cursor >= cells.Length)
            {
                throw new FormatException(string.Format("row has {0} cells but more are read", cells.Length));
            }
            return cells[cursor++];
        }

        protected int readInt()
        {
            string cell = NextCell().Trim();
            return cell.Length == 0 ? 0 : int.Parse(cell, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        protected float readFloat()
        {
            string cell = NextCell().Trim();
            return cell.Length == 0 ? 0f : float.Parse(cell, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        protected string readLocalString()
        {
            return NextCell();
        }
    }
}
