/*
 * Shared hover and click styling for the link-like TextBlocks on the pages. Hovering underlines
 * the text and shows a hand cursor, and a click bolds the chosen entry.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LauncherR8Std
{
    public static class CommonAction
    {
        public static void ExecuteEnterAction(FrameworkElement element, TextBlock textBlock)
        {
            textBlock.TextDecorations = TextDecorations.Underline;
            element.Cursor = Cursors.Hand;
        }

        public static void ExecuteLeaveAction(FrameworkElement element, TextBlock textBlock)
        {
            textBlock.TextDecorations = null;
            element.Cursor = null;
        }

        /// <summary>
        /// An index outside the array, such as -1, leaves every entry at normal weight.
        /// </summary>
        public static void ExecuteClickAction(TextBlock[] list, int index)
        {
            for (int i = 0; i < list.Length; i++)
            {
                list[i].FontWeight = (i == index) ? FontWeights.Bold : FontWeights.Normal;
            }
        }
    }
}
