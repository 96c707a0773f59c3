using System.Collections.Generic;

namespace RichTextFormat
{
    /// <summary>
    /// The undo history: each modifier pushed is applied, and kept while history is enabled.
    /// Between BeginOpSequence and EndOpSequence every modifier pushed is flagged (2) as a member
    /// of one sequence.
    /// </summary>
    public class ModifierStack : IModifierStack
    {
        private const int FlagOpSequence = 2;

        private Stack<IModifier> _stack = new Stack<IModifier>();
        private bool _bEnable = true;
        private bool _bInOpSequence = false;

        public bool Enable
        {
            get
            {
                return _bEnable;
            }
            set
            {
                _bEnable = value;
            }
        }

        public void Push(IModifier modifier)
        {
            if (_bInOpSequence)
                modifier.Flags = FlagOpSequence;

            Perform(modifier);

            if (_bEnable)
                _stack.Push(modifier);
        }

        public IModifier Pop()
        {
            return (_stack.Count > 0) ? _stack.Pop() : null;
        }

        public IModifier Peek()
        {
            return (_stack.Count > 0) ? _stack.Peek() : null;
        }

        public bool IsEmpty()
        {
            return _stack.Count == 0;
        }

        public void BeginOpSequence()
        {
            _bInOpSequence = true;
        }

        public void EndOpSequence()
        {
            _bInOpSequence = false;
        }

        protected virtual void Perform(IModifier modifier)
        {
            modifier.Apply();
        }
    }
}
