/*
 * Plain data record for a variable, tagged by kind and starting as none; nothing here reads its
 * fields.
 */
using System;

namespace InteractiveSieve
{
    public class clsGenerateVariable
    {
        public enum Type { none, text, row, column }

        public Type type;
        public string text;       // with 'text'
        public int column;        // with 'column'

        public clsGenerateVariable()
        {
            type = Type.none;
        }
    }
}
