/*
 * Base modifier that changes nothing: it stores an argument array and an integer flag word,
 * reports ModifierType.Null, and its virtual Apply and Undo return true without acting, so derived
 * modifiers override Type, Apply and Undo.
 */
namespace RichTextFormat
{
    /// <summary>
    /// A modifier that changes nothing; the others keep their flags in one.
    /// </summary>
    public class Modifier : IModifier
    {
        private object[] _args;
        private int _nFlags;

        public object[] Arguments
        {
            get
            {
                return _args;
            }
            set
            {
                // Keeps the caller's array reference itself, so later edits to that array show
                // through Arguments.
                _args = value;
            }
        }

        public virtual ModifierType Type
        {
            get
            {
                return ModifierType.Null;
            }
        }

        public int Flags
        {
            get
            {
                return _nFlags;
            }
            set
            {
                _nFlags = value;
            }
        }

        public virtual bool Apply()
        {
            return true;
        }

        public virtual bool Undo()
        {
            return true;
        }
    }
}
