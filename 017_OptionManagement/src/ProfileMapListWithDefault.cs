/*
 * Keeps a list of CfgWfVRUserMapRule entries in which the default rule is marked by uiDefault
 * equal to 1. Add and Insert adjust the flags of the incoming and existing rules. RemoveAt passes
 * the flag to the following rule, and GetDefaultRule returns the first flagged rule or null.
 */
namespace OptionManagement
{
    using System;
    using System.Collections;

    public class ProfileMapListWithDefault : ArrayList
    {
        // Methods
        public override int Add(object value)
        {
            // A new default clears the flag on every existing default. A non-default rule added to
            // a list without a default becomes the default. For example, adding A with uiDefault 0
            // to an empty list sets A to 1, and then adding B with 1 resets A to 0.
            if (value is CfgWfVRUserMapRule)
            {
                bool hasDefault = false;
                foreach (CfgWfVRUserMapRule rule in this)
                {
                    if (rule.uiDefault == 1)
                    {
                        if (((CfgWfVRUserMapRule)value).uiDefault == 1)
                        {
                            rule.uiDefault = 0;
                        }
                        else
                        {
                            hasDefault = true;
                            break;
                        }
                    }
                }
                if (!hasDefault)
                {
                    ((CfgWfVRUserMapRule)value).uiDefault = 1;
                }
            }
            return base.Add(value);
        }

        public CfgWfVRUserMapRule GetDefaultRule()
        {
            CfgWfVRUserMapRule defaultRule = null;
            foreach (CfgWfVRUserMapRule rule in this)
            {
                if (rule.uiDefault == 1)
                {
                    defaultRule = rule;
                    break;
                }
            }
            return defaultRule;
        }

        public override void Insert(int index, object value)
        {
            // Follows the same flag rules as Add, whatever the position index.
            if (value is CfgWfVRUserMapRule)
            {
                if (((CfgWfVRUserMapRule)value).uiDefault == 1)
                {
                    foreach (CfgWfVRUserMapRule rule in this)
                    {
                        if (rule.uiDefault == 1)
                        {
                            rule.uiDefault = 0;
                        }
                    }
                }
                else
                {
                    bool hasDefault = false;
                    foreach (CfgWfVRUserMapRule rule in this)
                    {
                        if (rule.uiDefault == 1)
                        {
                            hasDefault = true;
                            break;
                        }
                    }
                    if (!hasDefault)
                    {
                        ((CfgWfVRUserMapRule)value).uiDefault = 1;
                    }
                }
            }
            base.Insert(index, value);
        }

        public override void RemoveAt(int index)
        {
            // Out-of-range indexes go straight to the base call, which throws
            // ArgumentOutOfRangeException.
            if ((index < 0) || (this.Count <= index))
            {
                base.RemoveAt(index);
            }
            else
            {
                // Removing the default hands the flag to the next rule, so removing A from [A
                // default, B, C] makes B the default. Removing a default that is in last position
                // passes the flag to no rule.
                if ((((CfgWfVRUserMapRule)this[index]).uiDefault == 1) && (index < (this.Count - 1)))
                {
                    ((CfgWfVRUserMapRule)this[index + 1]).uiDefault = 1;
                }
                base.RemoveAt(index);
            }
        }

    }

}
