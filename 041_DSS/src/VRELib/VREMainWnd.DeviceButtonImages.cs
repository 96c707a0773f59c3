/*
 * Turns a device operation button's imageId into the resource image name and the localized tooltip
 * text to show for it. It picks one of six lookup tables from the window's iconSize member and
 * from the Shift and Ctrl condition values passed in, and isBaseModel then swaps the F1 to F3
 * entries for A to C variants. The method reads instance state but assigns only its two locals.
 * Beyond the Glossary lookups and an error log entry on failure, it has no side effects. Both
 * results leave as one string joined by "|", which the caller must split to get the name and
 * tooltip back.
 */
using System;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using DSS.GUIControlLib;
using DSS.GUIResourceLib;

namespace VRELib
{
    public partial class VREMainWnd : Form
    {
        #region ■■■ privateメソッド ■■■

        /// <summary>
        /// デバイス操作ボタンの画像名をデバイス操作ボタンのimageIdから取得する
        /// </summary>
        private string GetDeviceButtonImageNameAndTooltipText(uint imageId, uint shiftVal, uint ctrlVal, bool isBaseModel)
        {
            // Both results start empty and change only when a case matches. An imageId with no
            // case therefore gives empty strings, not an exception. There are six switch tables
            // (Shift, Ctrl and no modifier, at two icon sizes), and each lists the same twenty
            // buttons. A button added to some tables but not others returns empty for the
            // combinations it is missing from.
            string imageName = "";
            // Each case assigns tooltipText in one whole statement, so it holds either this empty
            // start value or a finished string. That is one glossary entry for the plain tables,
            // or prefix, " + " and button text for the modifier tables. It never holds just the
            // prefix, even when the second GetString call throws, because the concatenation
            // finishes before the assignment happens.
            string tooltipText = "";
            // Any exception thrown below, such as from a Glossary lookup, is caught here, logged
            // with only ex.Message, and not rethrown. The method then returns whatever was
            // assigned before the failure. If the image name was set but the tooltip lookup threw,
            // tooltipText keeps its empty start value. For example, the result would be
            // "DM_TM_Icon_VR_PlayButton_22|".
            try
            {
                // Only IconSize.NORMAL selects the small images. Every other IconSize value falls
                // into default and gets the large images, including any value added to the enum
                // later.
                switch (this.iconSize)
                {
                    // Small is the only labelled icon size, so it alone reaches the "_22" and
                    // "_44x22" tables. The switch evaluates iconSize once on entry, so one call
                    // never mixes the two sizes. For example, iconSize Small, shiftVal equal to
                    // CONDITION_ID_EXE and imageId the Play button give
                    // "DM_TM_Icon_VR_ShiftPlayButton_44x22" as the image name.
                    case CommonMethods.IconSize.Small:
                        // Shift is tested before Ctrl. If shiftVal and ctrlVal both equal
                        // CONDITION_ID_EXE, only this Shift branch runs and the Ctrl table is
                        // never reached. Any value other than CONDITION_ID_EXE counts as the
                        // modifier not being held.
                        if (shiftVal == (uint)CommonMethods.DeviceCondition.CONDITION_ID_EXE)
                        {
                            // Cases match VRButtonId members cast to uint, so imageId must hold
                            // one of those enum values. Any other number matches no case in any
                            // table and leaves both results empty.
                            switch (imageId)
                            {
                                // PREVUEID and REVUEID differ by one letter but map to different
                                // buttons. PREVUEID gives the Play image with string 3035, and
                                // REVUEID gives the Rew image with string 4333. When a case block
                                // is copied between tables, check the label, because swapping
                                // these two compiles without any error.
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_PREVUEID:
                                    // Modifier image names carry a width-by-height suffix that is
                                    // twice the plain suffix in width. At NORMAL size the plain
                                    // Play image ends in "_22" and this Shift form ends in
                                    // "_44x22". At the larger size the same pair is "_32" and
                                    // "_64x32".
                                    imageName = "DM_TM_Icon_VR_ShiftPlayButton_44x22";
                                    // Modifier tooltips are built as modifier text, then " + "
                                    // with a space either side, then button text. In the Shift
                                    // tables the modifier text is always string 2297. The button
                                    // text uses the same glossary id as the plain table, here
                                    // 3035, so a button's plain and Shift tooltips differ only by
                                    // the prefix.
                                    tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(3035);
                                    // This break exits only the inner imageId switch. Control then
                                    // skips the else-if and else branches without testing them and
                                    // reaches the break that closes the Small case, so each call
                                    // consults exactly one of the three tables.
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_REVUEID:
                                    // The Rew image goes with string 4333 and the FF image in the
                                    // next case goes with 4328, so rewind has the higher id even
                                    // though it comes first. The switch matches by value, so
                                    // reordering cases has no effect on the result, but each name
                                    // must stay with its own id.
                                    imageName = "DM_TM_Icon_VR_ShiftRewButton_44x22";
                                    tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(4333);
                                    break;
                                // Fast forward uses string 4328 and rewind uses 4333 in every
                                // table. The image names shorten these to "FF" and "Rew".
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_FASTID:
                                    imageName = "DM_TM_Icon_VR_ShiftFFButton_44x22";
                                    tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(4328);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_RECID:
                                    // Rec uses string 3033 and New uses 3032. Because the two ids
                                    // are adjacent, a one-digit slip would swap the record and new
                                    // tooltips while the images stayed correct, and no compile
                                    // check would catch the mismatch.
                                    imageName = "DM_TM_Icon_VR_ShiftRecButton_44x22";
                                    tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(3033);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_INDEXID:
                                    // Index uses string 3102 in all six tables, and no other
                                    // button's id is close to it. Searching for 3102 therefore
                                    // finds all six Index tooltip statements, which is a quick way
                                    // to confirm that an edit reached every table.
                                    imageName = "DM_TM_Icon_VR_ShiftIndexButton_44x22";
                                    tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(3102);
                                    break;
                                // The NEWED button's image name uses "New", with string 3032 in
                                // every table.
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_NEWEDID:
                                    imageName = "DM_TM_Icon_VR_ShiftNewButton_44x22";
                                    tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(3032);
                                    break;
                                // Volume down is 3629 and volume up is 3628, the lower id going to
                                // the up button. Keep this pairing when copying cases between
                                // tables.
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_VOLDOWNID:
                                    // Volume down with Shift at Small traces to
                                    // "DM_TM_Icon_VR_ShiftVolumeDownButton_44x22" and a tooltip of
                                    // string 2297, " + ", string 3629. The plain table gives
                                    // "DM_TM_Icon_VR_VolumeDownButton_22" with string 3629 alone,
                                    // so only the prefix and the size suffix change between the
                                    // two.
                                    imageName = "DM_TM_Icon_VR_ShiftVolumeDownButton_44x22";
                                    tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(3629);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_VOLUPID:
                                    imageName = "DM_TM_Icon_VR_ShiftVolumeUpButton_44x22";
                                    tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(3628);
                                    break;
                                // On the base model, the first three function buttons show as A, B
                                // and C instead of F1, F2 and F3. isBaseModel changes both the
                                // image name and the glossary id: 2067 to 2069 for A to C, and
                                // 2072 to 2074 for F1 to F3. Only F1, F2 and F3 look at
                                // isBaseModel, and the ids are the same in all six tables.
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_F1ID:
                                    // ベースモデル
                                    if (isBaseModel)
                                    {
                                        // Trace with Small size, the Shift condition met, the F1
                                        // button and isBaseModel true. This branch sets the Shift
                                        // A icon at 44x22 and the tooltip string 2297, " + ",
                                        // string 2067, and the method returns
                                        // "DM_TM_Icon_VR_ShiftAButton_44x22|" followed by that
                                        // tooltip. With isBaseModel false, the same inputs land in
                                        // the else branch below.
                                        imageName = "DM_TM_Icon_VR_ShiftAButton_44x22";
                                        tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(2067);
                                    }
                                    else
                                    {
                                        // The non-base branch keeps the function-key naming, so
                                        // the image name has "F1" where the base-model branch has
                                        // "A". Both branches set both values, so for a valid F1
                                        // button neither result stays empty, whichever branch
                                        // runs.
                                        imageName = "DM_TM_Icon_VR_ShiftF1Button_44x22";
                                        tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(2072);
                                    }
                                    break;
                                // This follows the same base-model rule as F1: B with string 2068
                                // on the base model, otherwise F2 with 2073.
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_F2ID:
                                    // isBaseModel is consulted only inside the F1, F2 and F3
                                    // cases, after the table has already been chosen. It never
                                    // affects which table runs, and for the other seventeen
                                    // buttons its value makes no difference to the result.
                                    if (isBaseModel)
                                    {
                                        imageName = "DM_TM_Icon_VR_ShiftBButton_44x22";
                                        tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(2068);
                                    }
                                    else
                                    {
                                        imageName = "DM_TM_Icon_VR_ShiftF2Button_44x22";
                                        tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(2073);
                                    }
                                    break;
                                // This follows the same base-model rule as F1: C with string 2069
                                // on the base model, otherwise F3 with 2074.
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_F3ID:
                                    if (isBaseModel)
                                    {
                                        // Base-model C at Small with Shift gives the image
                                        // "DM_TM_Icon_VR_ShiftCButton_44x22" and the tooltip
                                        // string 2297, " + ", string 2069. The non-base else
                                        // branch gives "DM_TM_Icon_VR_ShiftF3Button_44x22" with
                                        // 2074 in the same position.
                                        imageName = "DM_TM_Icon_VR_ShiftCButton_44x22";
                                        tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(2069);
                                    }
                                    else
                                    {
                                        imageName = "DM_TM_Icon_VR_ShiftF3Button_44x22";
                                        tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(2074);
                                    }
                                    break;
                                // Mouse left and right use strings 1431 and 1432 in every table.
                                // Their image names follow the same "Shift"/"Ctrl" prefix and size
                                // suffix pattern as the recorder buttons.
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_MOUSELID:
                                    // Mouse left with Shift at Small traces to
                                    // "DM_TM_Icon_VR_ShiftMouseLButton_44x22" and a tooltip built
                                    // from strings 2297 and 1431. Mouse right differs only in "R"
                                    // and string 1432. The ids are adjacent, as the L and R
                                    // letters are, so check both cases when editing either one.
                                    imageName = "DM_TM_Icon_VR_ShiftMouseLButton_44x22";
                                    tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(1431);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_MOUSERID:
                                    imageName = "DM_TM_Icon_VR_ShiftMouseRButton_44x22";
                                    tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(1432);
                                    break;
                                // F4 has no base-model variant. It shows the F4 image and string
                                // 3630 whatever isBaseModel is, unlike F1 to F3.
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_F4ID:
                                    // F4 has no isBaseModel test, so a base model gets the A, B
                                    // and C images for the first three function buttons and the F4
                                    // image here. Any per-model variant for F4 would need an
                                    // isBaseModel branch in this case and in the five matching F4
                                    // cases of the other tables.
                                    imageName = "DM_TM_Icon_VR_ShiftF4Button_44x22";
                                    tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(3630);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_BACKID:
                                    // Back uses string 3631, F4 uses 3630, and volume up and down
                                    // use 3628 and 3629. These four buttons draw on four
                                    // consecutive glossary ids, so a Back tooltip showing F4 text
                                    // points to an off-by-one id in this statement.
                                    imageName = "DM_TM_Icon_VR_ShiftBackButton_44x22";
                                    tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(3631);
                                    break;
                                // Insert/over uses string 1684 in every table. The image name
                                // keeps "InsertOver" as one word in all six tables.
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_INSOVERID:
                                    // With Shift at Small the InsertOver image is
                                    // "DM_TM_Icon_VR_ShiftInsertOverButton_44x22". The plain form
                                    // drops "Shift" and the width, giving
                                    // "DM_TM_Icon_VR_InsertOverButton_22".
                                    imageName = "DM_TM_Icon_VR_ShiftInsertOverButton_44x22";
                                    tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(1684);
                                    break;
                                // Fa, Fb and Fc use strings 4631 to 4633 and the trackball uses
                                // 4630, with the same mapping in every table. Keep the ids aligned
                                // when editing one table.
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_FAID:
                                    imageName = "DM_TM_Icon_VR_ShiftFaButton_44x22";
                                    // A trace with Shift at Small and the Fb button gives
                                    // "DM_TM_Icon_VR_ShiftFbButton_44x22|" followed by string
                                    // 2297, " + ", string 4632. Fa and Fc differ only in the
                                    // letter and in the last digit of the id.
                                    tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(4631);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_FBID:
                                    imageName = "DM_TM_Icon_VR_ShiftFbButton_44x22";
                                    tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(4632);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_FCID:
                                    imageName = "DM_TM_Icon_VR_ShiftFcButton_44x22";
                                    tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(4633);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_TRACKBALLID:
                                    // Nothing follows this last case. With no default label, an
                                    // unmatched imageId falls out of this switch silently, and
                                    // because no exception occurs, nothing is written to the log
                                    // either.
                                    imageName = "DM_TM_Icon_VR_ShiftTrackballButton_44x22";
                                    tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(4630);
                                    break;
                            } // switch
                        } // if
                        else if (ctrlVal == (uint)CommonMethods.DeviceCondition.CONDITION_ID_EXE)
                        {
                            // This is reached only when shiftVal is not CONDITION_ID_EXE and
                            // ctrlVal is. Each case mirrors the Shift table above, with "Ctrl"
                            // instead of "Shift" in the image name and string 2053 instead of 2297
                            // as the tooltip prefix.
                            switch (imageId)
                            {
                                // Each Ctrl case uses the same button glossary id as the matching
                                // Shift and plain cases. Play is 3035 in all three, so only the
                                // prefix tells the tooltips apart.
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_PREVUEID:
                                    // Trace with Small size, shiftVal anything except
                                    // CONDITION_ID_EXE, ctrlVal equal to it and the Play button.
                                    // The result is "DM_TM_Icon_VR_CtrlPlayButton_44x22|" followed
                                    // by string 2053, " + ", string 3035. If shiftVal also
                                    // equalled CONDITION_ID_EXE, the Shift table would have
                                    // answered with the ShiftPlay image instead.
                                    imageName = "DM_TM_Icon_VR_CtrlPlayButton_44x22";
                                    tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(3035);
                                    break;
                                // If fetching string 2053 throws, every Ctrl tooltip at both sizes
                                // comes back empty while the Ctrl image names are still returned.
                                // The plain tooltips fetch no prefix, so they are unaffected.
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_REVUEID:
                                    imageName = "DM_TM_Icon_VR_CtrlRewButton_44x22";
                                    tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(4333);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_FASTID:
                                    imageName = "DM_TM_Icon_VR_CtrlFFButton_44x22";
                                    tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(4328);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_RECID:
                                    imageName = "DM_TM_Icon_VR_CtrlRecButton_44x22";
                                    tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(3033);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_INDEXID:
                                    imageName = "DM_TM_Icon_VR_CtrlIndexButton_44x22";
                                    tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(3102);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_NEWEDID:
                                    imageName = "DM_TM_Icon_VR_CtrlNewButton_44x22";
                                    tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(3032);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_VOLDOWNID:
                                    imageName = "DM_TM_Icon_VR_CtrlVolumeDownButton_44x22";
                                    tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(3629);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_VOLUPID:
                                    imageName = "DM_TM_Icon_VR_CtrlVolumeUpButton_44x22";
                                    tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(3628);
                                    break;
                                // The Ctrl base-model rule matches the Shift table: A, B or C with
                                // strings 2067 to 2069, otherwise F1 to F3 with 2072 to 2074.
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_F1ID:
                                    // ベースモデル
                                    if (isBaseModel)
                                    {
                                        // Base-model F1 with Ctrl at Small gives
                                        // "DM_TM_Icon_VR_CtrlAButton_44x22" and a tooltip of
                                        // string 2053, " + ", string 2067. The image differs from
                                        // the Shift version only in the "Ctrl" prefix, and the
                                        // tooltip differs only in the prefix id.
                                        imageName = "DM_TM_Icon_VR_CtrlAButton_44x22";
                                        tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(2067);
                                    }
                                    else
                                    {
                                        imageName = "DM_TM_Icon_VR_CtrlF1Button_44x22";
                                        tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(2072);
                                    }
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_F2ID:
                                    if (isBaseModel)
                                    {
                                        // Base-model F2 with Ctrl at Small gives
                                        // "DM_TM_Icon_VR_CtrlBButton_44x22" with strings 2053 and
                                        // 2068. Otherwise it gives
                                        // "DM_TM_Icon_VR_CtrlF2Button_44x22" with 2053 and 2073.
                                        imageName = "DM_TM_Icon_VR_CtrlBButton_44x22";
                                        tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(2068);
                                    }
                                    else
                                    {
                                        imageName = "DM_TM_Icon_VR_CtrlF2Button_44x22";
                                        tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(2073);
                                    }
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_F3ID:
                                    if (isBaseModel)
                                    {
                                        imageName = "DM_TM_Icon_VR_CtrlCButton_44x22";
                                        tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(2069);
                                    }
                                    else
                                    {
                                        imageName = "DM_TM_Icon_VR_CtrlF3Button_44x22";
                                        tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(2074);
                                    }
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_MOUSELID:
                                    imageName = "DM_TM_Icon_VR_CtrlMouseLButton_44x22";
                                    tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(1431);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_MOUSERID:
                                    imageName = "DM_TM_Icon_VR_CtrlMouseRButton_44x22";
                                    tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(1432);
                                    break;
                                // As in the Shift table, F4 ignores isBaseModel under Ctrl. A base
                                // model and any other model both get
                                // "DM_TM_Icon_VR_CtrlF4Button_44x22" and strings 2053 and 3630.
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_F4ID:
                                    imageName = "DM_TM_Icon_VR_CtrlF4Button_44x22";
                                    tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(3630);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_BACKID:
                                    imageName = "DM_TM_Icon_VR_CtrlBackButton_44x22";
                                    tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(3631);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_INSOVERID:
                                    imageName = "DM_TM_Icon_VR_CtrlInsertOverButton_44x22";
                                    tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(1684);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_FAID:
                                    imageName = "DM_TM_Icon_VR_CtrlFaButton_44x22";
                                    tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(4631);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_FBID:
                                    imageName = "DM_TM_Icon_VR_CtrlFbButton_44x22";
                                    tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(4632);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_FCID:
                                    imageName = "DM_TM_Icon_VR_CtrlFcButton_44x22";
                                    tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(4633);
                                    break;
                                // After this case the inner switch ends, control skips the plain
                                // table and reaches the break that closes the Small case. A Ctrl
                                // lookup for an unlisted button therefore never falls back to the
                                // plain images.
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_TRACKBALLID:
                                    imageName = "DM_TM_Icon_VR_CtrlTrackballButton_44x22";
                                    tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(4630);
                                    break;
                            } // switch
                        } // else if
                        else
                        {
                            // Neither modifier is held here. The image names carry a single size
                            // suffix, "_22", and the tooltip is the button text alone, with no
                            // prefix and no " + ".
                            switch (imageId)
                            {
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_PREVUEID:
                                    // Trace with neither condition met at Small: Play gives
                                    // "DM_TM_Icon_VR_PlayButton_22|" followed by string 3035
                                    // alone. The plain tables make one GetString call per lookup
                                    // instead of two, so only a throw from that one id can leave
                                    // the tooltip empty here.
                                    imageName = "DM_TM_Icon_VR_PlayButton_22";
                                    tooltipText = Glossary.GetString(3035);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_REVUEID:
                                    imageName = "DM_TM_Icon_VR_RewButton_22";
                                    tooltipText = Glossary.GetString(4333);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_FASTID:
                                    imageName = "DM_TM_Icon_VR_FFButton_22";
                                    tooltipText = Glossary.GetString(4328);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_RECID:
                                    // Plain names drop the modifier word and the width. At this
                                    // size the same button is "DM_TM_Icon_VR_RecButton_22" plain
                                    // and "DM_TM_Icon_VR_ShiftRecButton_44x22" or
                                    // "DM_TM_Icon_VR_CtrlRecButton_44x22" with a modifier, so a
                                    // new button needs all three spellings.
                                    imageName = "DM_TM_Icon_VR_RecButton_22";
                                    tooltipText = Glossary.GetString(3033);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_INDEXID:
                                    imageName = "DM_TM_Icon_VR_IndexButton_22";
                                    tooltipText = Glossary.GetString(3102);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_NEWEDID:
                                    imageName = "DM_TM_Icon_VR_NewButton_22";
                                    tooltipText = Glossary.GetString(3032);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_VOLDOWNID:
                                    imageName = "DM_TM_Icon_VR_VolumeDownButton_22";
                                    tooltipText = Glossary.GetString(3629);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_VOLUPID:
                                    imageName = "DM_TM_Icon_VR_VolumeUpButton_22";
                                    tooltipText = Glossary.GetString(3628);
                                    break;
                                // The base-model rule also applies without a modifier. The image
                                // is "DM_TM_Icon_VR_AButton_22" instead of
                                // "DM_TM_Icon_VR_F1Button_22", and the tooltip is just string 2067
                                // or 2072.
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_F1ID:
                                    // ベースモデル
                                    if (isBaseModel)
                                    {
                                        // Trace with Small size, no modifier, F1 and isBaseModel
                                        // true. The method returns "DM_TM_Icon_VR_AButton_22|"
                                        // followed by string 2067, and no " + " separator appears,
                                        // because the plain tables never add a prefix.
                                        imageName = "DM_TM_Icon_VR_AButton_22";
                                        tooltipText = Glossary.GetString(2067);
                                    }
                                    else
                                    {
                                        imageName = "DM_TM_Icon_VR_F1Button_22";
                                        tooltipText = Glossary.GetString(2072);
                                    }
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_F2ID:
                                    if (isBaseModel)
                                    {
                                        imageName = "DM_TM_Icon_VR_BButton_22";
                                        tooltipText = Glossary.GetString(2068);
                                    }
                                    else
                                    {
                                        // With isBaseModel false, plain F2 at Small gives
                                        // "DM_TM_Icon_VR_F2Button_22" and string 2073. With it
                                        // true, the image is "DM_TM_Icon_VR_BButton_22" and the
                                        // string is 2068.
                                        imageName = "DM_TM_Icon_VR_F2Button_22";
                                        tooltipText = Glossary.GetString(2073);
                                    }
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_F3ID:
                                    if (isBaseModel)
                                    {
                                        imageName = "DM_TM_Icon_VR_CButton_22";
                                        tooltipText = Glossary.GetString(2069);
                                    }
                                    else
                                    {
                                        imageName = "DM_TM_Icon_VR_F3Button_22";
                                        tooltipText = Glossary.GetString(2074);
                                    }
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_MOUSELID:
                                    imageName = "DM_TM_Icon_VR_MouseLButton_22";
                                    tooltipText = Glossary.GetString(1431);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_MOUSERID:
                                    imageName = "DM_TM_Icon_VR_MouseRButton_22";
                                    tooltipText = Glossary.GetString(1432);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_F4ID:
                                    // Plain F4 at Small is "DM_TM_Icon_VR_F4Button_22" with string
                                    // 3630 for every model, because no table has a base-model
                                    // branch for F4.
                                    imageName = "DM_TM_Icon_VR_F4Button_22";
                                    tooltipText = Glossary.GetString(3630);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_BACKID:
                                    imageName = "DM_TM_Icon_VR_BackButton_22";
                                    tooltipText = Glossary.GetString(3631);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_INSOVERID:
                                    imageName = "DM_TM_Icon_VR_InsertOverButton_22";
                                    tooltipText = Glossary.GetString(1684);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_FAID:
                                    imageName = "DM_TM_Icon_VR_FaButton_22";
                                    tooltipText = Glossary.GetString(4631);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_FBID:
                                    imageName = "DM_TM_Icon_VR_FbButton_22";
                                    tooltipText = Glossary.GetString(4632);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_FCID:
                                    imageName = "DM_TM_Icon_VR_FcButton_22";
                                    tooltipText = Glossary.GetString(4633);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_TRACKBALLID:
                                    imageName = "DM_TM_Icon_VR_TrackballButton_22";
                                    tooltipText = Glossary.GetString(4630);
                                    // After this break control leaves the if/else chain and
                                    // reaches the Small case's closing break. The default section
                                    // below is never entered for Small, even when no case here
                                    // matched.
                                    break;
                            } // switch
                        } // else
                        // C# forbids falling through into default, so each icon size must finish
                        // inside its own branch. Removing this break would not compile.
                        break;

                    // Every icon size other than NORMAL lands here. This branch mirrors the NORMAL
                    // branch case for case and changes only the size suffix: "_44x22" becomes
                    // "_64x32" and "_22" becomes "_32". The tooltip text is identical in both
                    // branches, so a tooltip change has to be made in both.
                    default:
                        // This uses the same Shift-before-Ctrl order as the NORMAL branch. Keep
                        // the two orders identical, or the icon picked with both modifiers held
                        // would depend on the icon size.
                        if (shiftVal == (uint)CommonMethods.DeviceCondition.CONDITION_ID_EXE)
                        {
                            // The larger-size Shift table switches on the same imageId value as
                            // the Small one and lists the twenty buttons in the same order. Lining
                            // the two tables up side by side is the quickest way to check that
                            // they still agree after an edit.
                            switch (imageId)
                            {
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_PREVUEID:
                                    // Trace with any iconSize except Small, the Shift condition
                                    // met and the Play button. The result is
                                    // "DM_TM_Icon_VR_ShiftPlayButton_64x32|" followed by string
                                    // 2297, " + ", string 3035, the same tooltip the Small table
                                    // gives, so only the image name tells the two sizes apart.
                                    imageName = "DM_TM_Icon_VR_ShiftPlayButton_64x32";
                                    tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(3035);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_REVUEID:
                                    imageName = "DM_TM_Icon_VR_ShiftRewButton_64x32";
                                    tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(4333);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_FASTID:
                                    imageName = "DM_TM_Icon_VR_ShiftFFButton_64x32";
                                    tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(4328);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_RECID:
                                    imageName = "DM_TM_Icon_VR_ShiftRecButton_64x32";
                                    tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(3033);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_INDEXID:
                                    imageName = "DM_TM_Icon_VR_ShiftIndexButton_64x32";
                                    tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(3102);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_NEWEDID:
                                    imageName = "DM_TM_Icon_VR_ShiftNewButton_64x32";
                                    tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(3032);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_VOLDOWNID:
                                    imageName = "DM_TM_Icon_VR_ShiftVolumeDownButton_64x32";
                                    tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(3629);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_VOLUPID:
                                    imageName = "DM_TM_Icon_VR_ShiftVolumeUpButton_64x32";
                                    tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(3628);
                                    break;
                                // The A, B and C substitution also applies at the larger size,
                                // with the same glossary ids as at NORMAL size. Only the "_64x32"
                                // suffix differs.
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_F1ID:
                                    // ベースモデル
                                    if (isBaseModel)
                                    {
                                        // Base-model F1 with Shift at the larger size traces to
                                        // "DM_TM_Icon_VR_ShiftAButton_64x32" with strings 2297 and
                                        // 2067. Its Small counterpart is
                                        // "DM_TM_Icon_VR_ShiftAButton_44x22".
                                        imageName = "DM_TM_Icon_VR_ShiftAButton_64x32";
                                        tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(2067);
                                    }
                                    else
                                    {
                                        imageName = "DM_TM_Icon_VR_ShiftF1Button_64x32";
                                        tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(2072);
                                    }
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_F2ID:
                                    if (isBaseModel)
                                    {
                                        imageName = "DM_TM_Icon_VR_ShiftBButton_64x32";
                                        tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(2068);
                                    }
                                    else
                                    {
                                        // A non-base model pressing F2 with Shift at the larger
                                        // size gets "DM_TM_Icon_VR_ShiftF2Button_64x32" with
                                        // strings 2297 and 2073. With isBaseModel true it would
                                        // get "DM_TM_Icon_VR_ShiftBButton_64x32" with 2068.
                                        imageName = "DM_TM_Icon_VR_ShiftF2Button_64x32";
                                        tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(2073);
                                    }
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_F3ID:
                                    if (isBaseModel)
                                    {
                                        imageName = "DM_TM_Icon_VR_ShiftCButton_64x32";
                                        tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(2069);
                                    }
                                    else
                                    {
                                        imageName = "DM_TM_Icon_VR_ShiftF3Button_64x32";
                                        tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(2074);
                                    }
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_MOUSELID:
                                    imageName = "DM_TM_Icon_VR_ShiftMouseLButton_64x32";
                                    tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(1431);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_MOUSERID:
                                    imageName = "DM_TM_Icon_VR_ShiftMouseRButton_64x32";
                                    tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(1432);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_F4ID:
                                    imageName = "DM_TM_Icon_VR_ShiftF4Button_64x32";
                                    tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(3630);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_BACKID:
                                    // Back with Shift at the larger size is
                                    // "DM_TM_Icon_VR_ShiftBackButton_64x32". Its tooltip uses
                                    // 3631, the same id as the Small table, so a tooltip edit for
                                    // Back has to be repeated in all six tables.
                                    imageName = "DM_TM_Icon_VR_ShiftBackButton_64x32";
                                    tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(3631);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_INSOVERID:
                                    imageName = "DM_TM_Icon_VR_ShiftInsertOverButton_64x32";
                                    tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(1684);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_FAID:
                                    imageName = "DM_TM_Icon_VR_ShiftFaButton_64x32";
                                    tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(4631);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_FBID:
                                    imageName = "DM_TM_Icon_VR_ShiftFbButton_64x32";
                                    tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(4632);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_FCID:
                                    imageName = "DM_TM_Icon_VR_ShiftFcButton_64x32";
                                    tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(4633);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_TRACKBALLID:
                                    // Trackball with Shift at the larger size gives
                                    // "DM_TM_Icon_VR_ShiftTrackballButton_64x32" and strings 2297
                                    // and 4630. The plain counterpart in the last table is
                                    // "DM_TM_Icon_VR_TrackballButton_32".
                                    imageName = "DM_TM_Icon_VR_ShiftTrackballButton_64x32";
                                    tooltipText = Glossary.GetString(2297) + " + " + Glossary.GetString(4630);
                                    break;
                            } // switch
                        }
                        else if (ctrlVal == (uint)CommonMethods.DeviceCondition.CONDITION_ID_EXE)
                        {
                            // This Ctrl table for the larger sizes is reached only when shiftVal
                            // is not CONDITION_ID_EXE. Names end in "_64x32" and tooltips are
                            // prefixed with string 2053, as in the NORMAL Ctrl table.
                            switch (imageId)
                            {
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_PREVUEID:
                                    // Trace with any iconSize except Small, shiftVal not
                                    // CONDITION_ID_EXE, ctrlVal equal to it and Play. The result
                                    // is "DM_TM_Icon_VR_CtrlPlayButton_64x32|" followed by string
                                    // 2053, " + ", string 3035.
                                    imageName = "DM_TM_Icon_VR_CtrlPlayButton_64x32";
                                    tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(3035);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_REVUEID:
                                    imageName = "DM_TM_Icon_VR_CtrlRewButton_64x32";
                                    tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(4333);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_FASTID:
                                    imageName = "DM_TM_Icon_VR_CtrlFFButton_64x32";
                                    tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(4328);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_RECID:
                                    imageName = "DM_TM_Icon_VR_CtrlRecButton_64x32";
                                    tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(3033);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_INDEXID:
                                    imageName = "DM_TM_Icon_VR_CtrlIndexButton_64x32";
                                    tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(3102);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_NEWEDID:
                                    imageName = "DM_TM_Icon_VR_CtrlNewButton_64x32";
                                    tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(3032);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_VOLDOWNID:
                                    imageName = "DM_TM_Icon_VR_CtrlVolumeDownButton_64x32";
                                    tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(3629);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_VOLUPID:
                                    imageName = "DM_TM_Icon_VR_CtrlVolumeUpButton_64x32";
                                    tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(3628);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_F1ID:
                                    // ベースモデル
                                    if (isBaseModel)
                                    {
                                        // Base-model F1 with Ctrl at the larger size traces to
                                        // "DM_TM_Icon_VR_CtrlAButton_64x32" with strings 2053 and
                                        // 2067. Only the suffix separates it from the Small Ctrl
                                        // entry "DM_TM_Icon_VR_CtrlAButton_44x22".
                                        imageName = "DM_TM_Icon_VR_CtrlAButton_64x32";
                                        tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(2067);
                                    }
                                    else
                                    {
                                        imageName = "DM_TM_Icon_VR_CtrlF1Button_64x32";
                                        tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(2072);
                                    }
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_F2ID:
                                    if (isBaseModel)
                                    {
                                        imageName = "DM_TM_Icon_VR_CtrlBButton_64x32";
                                        tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(2068);
                                    }
                                    else
                                    {
                                        imageName = "DM_TM_Icon_VR_CtrlF2Button_64x32";
                                        tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(2073);
                                    }
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_F3ID:
                                    if (isBaseModel)
                                    {
                                        imageName = "DM_TM_Icon_VR_CtrlCButton_64x32";
                                        tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(2069);
                                    }
                                    else
                                    {
                                        imageName = "DM_TM_Icon_VR_CtrlF3Button_64x32";
                                        tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(2074);
                                    }
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_MOUSELID:
                                    imageName = "DM_TM_Icon_VR_CtrlMouseLButton_64x32";
                                    tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(1431);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_MOUSERID:
                                    imageName = "DM_TM_Icon_VR_CtrlMouseRButton_64x32";
                                    tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(1432);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_F4ID:
                                    imageName = "DM_TM_Icon_VR_CtrlF4Button_64x32";
                                    tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(3630);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_BACKID:
                                    // Ctrl Back at the larger size gives
                                    // "DM_TM_Icon_VR_CtrlBackButton_64x32" with strings 2053 and
                                    // 3631. The Shift table at this size uses the same 3631 with
                                    // 2297 as the prefix.
                                    imageName = "DM_TM_Icon_VR_CtrlBackButton_64x32";
                                    tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(3631);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_INSOVERID:
                                    imageName = "DM_TM_Icon_VR_CtrlInsertOverButton_64x32";
                                    tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(1684);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_FAID:
                                    imageName = "DM_TM_Icon_VR_CtrlFaButton_64x32";
                                    tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(4631);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_FBID:
                                    imageName = "DM_TM_Icon_VR_CtrlFbButton_64x32";
                                    tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(4632);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_FCID:
                                    imageName = "DM_TM_Icon_VR_CtrlFcButton_64x32";
                                    tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(4633);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_TRACKBALLID:
                                    imageName = "DM_TM_Icon_VR_CtrlTrackballButton_64x32";
                                    tooltipText = Glossary.GetString(2053) + " + " + Glossary.GetString(4630);
                                    break;
                            } // switch
                        }
                        else
                        {
                            // Plain large images end in "_32", half the width of the "_64x32"
                            // modifier images. For example, "DM_TM_Icon_VR_PlayButton_32" pairs
                            // with "DM_TM_Icon_VR_ShiftPlayButton_64x32".
                            switch (imageId)
                            {
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_PREVUEID:
                                    // Trace with any iconSize except Small, neither condition met
                                    // and Play. The result is "DM_TM_Icon_VR_PlayButton_32|"
                                    // followed by string 3035, the same tooltip as at Small with a
                                    // different image.
                                    imageName = "DM_TM_Icon_VR_PlayButton_32";
                                    tooltipText = Glossary.GetString(3035);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_REVUEID:
                                    imageName = "DM_TM_Icon_VR_RewButton_32";
                                    tooltipText = Glossary.GetString(4333);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_FASTID:
                                    imageName = "DM_TM_Icon_VR_FFButton_32";
                                    tooltipText = Glossary.GetString(4328);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_RECID:
                                    imageName = "DM_TM_Icon_VR_RecButton_32";
                                    tooltipText = Glossary.GetString(3033);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_INDEXID:
                                    imageName = "DM_TM_Icon_VR_IndexButton_32";
                                    tooltipText = Glossary.GetString(3102);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_NEWEDID:
                                    imageName = "DM_TM_Icon_VR_NewButton_32";
                                    tooltipText = Glossary.GetString(3032);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_VOLDOWNID:
                                    imageName = "DM_TM_Icon_VR_VolumeDownButton_32";
                                    tooltipText = Glossary.GetString(3629);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_VOLUPID:
                                    imageName = "DM_TM_Icon_VR_VolumeUpButton_32";
                                    tooltipText = Glossary.GetString(3628);
                                    break;
                                // At the larger size with no modifier, the base model gives
                                // "DM_TM_Icon_VR_AButton_32" and other models give
                                // "DM_TM_Icon_VR_F1Button_32". The glossary ids are unchanged from
                                // the NORMAL table.
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_F1ID:
                                    // ベースモデル
                                    if (isBaseModel)
                                    {
                                        imageName = "DM_TM_Icon_VR_AButton_32";
                                        tooltipText = Glossary.GetString(2067);
                                    }
                                    else
                                    {
                                        imageName = "DM_TM_Icon_VR_F1Button_32";
                                        tooltipText = Glossary.GetString(2072);
                                    }
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_F2ID:
                                    if (isBaseModel)
                                    {
                                        imageName = "DM_TM_Icon_VR_BButton_32";
                                        tooltipText = Glossary.GetString(2068);
                                    }
                                    else
                                    {
                                        // With isBaseModel false, F2 at the larger size without a
                                        // modifier gives "DM_TM_Icon_VR_F2Button_32" and string
                                        // 2073 alone. With it true, the image is
                                        // "DM_TM_Icon_VR_BButton_32" and the string is 2068.
                                        imageName = "DM_TM_Icon_VR_F2Button_32";
                                        tooltipText = Glossary.GetString(2073);
                                    }
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_F3ID:
                                    if (isBaseModel)
                                    {
                                        imageName = "DM_TM_Icon_VR_CButton_32";
                                        tooltipText = Glossary.GetString(2069);
                                    }
                                    else
                                    {
                                        imageName = "DM_TM_Icon_VR_F3Button_32";
                                        tooltipText = Glossary.GetString(2074);
                                    }
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_MOUSELID:
                                    imageName = "DM_TM_Icon_VR_MouseLButton_32";
                                    tooltipText = Glossary.GetString(1431);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_MOUSERID:
                                    imageName = "DM_TM_Icon_VR_MouseRButton_32";
                                    tooltipText = Glossary.GetString(1432);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_F4ID:
                                    // Plain F4 at the larger size is "DM_TM_Icon_VR_F4Button_32"
                                    // with string 3630 whatever isBaseModel holds. This matches
                                    // the F4 handling in the other five tables.
                                    imageName = "DM_TM_Icon_VR_F4Button_32";
                                    tooltipText = Glossary.GetString(3630);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_BACKID:
                                    imageName = "DM_TM_Icon_VR_BackButton_32";
                                    tooltipText = Glossary.GetString(3631);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_INSOVERID:
                                    imageName = "DM_TM_Icon_VR_InsertOverButton_32";
                                    tooltipText = Glossary.GetString(1684);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_FAID:
                                    imageName = "DM_TM_Icon_VR_FaButton_32";
                                    tooltipText = Glossary.GetString(4631);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_FBID:
                                    imageName = "DM_TM_Icon_VR_FbButton_32";
                                    tooltipText = Glossary.GetString(4632);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_FCID:
                                    imageName = "DM_TM_Icon_VR_FcButton_32";
                                    tooltipText = Glossary.GetString(4633);
                                    break;
                                case (uint)CommonMethods.VRButtonId.RESOURCE_ID_BTN_TRACKBALLID:
                                    // Plain trackball at the larger size gives
                                    // "DM_TM_Icon_VR_TrackballButton_32" and string 4630, so the
                                    // result is "DM_TM_Icon_VR_TrackballButton_32|" followed by
                                    // that string.
                                    imageName = "DM_TM_Icon_VR_TrackballButton_32";
                                    tooltipText = Glossary.GetString(4630);
                                    break;
                            } // switch
                        } // else
                        // This break ends the default section, and control leaves the try block
                        // normally and goes on to the return. An exception takes the same path to
                        // the return after the catch logs it, so both paths build the result the
                        // same way from whatever imageName and tooltipText hold.
                        break;
                } // switch

            }
            catch (Exception ex)
            {
                // ログを出力する
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "GetDeviceButtonImageNameAndTooltipText",
                    ex.Message);
            }

            // The result packs two values into one string: the image name, then "|", then the
            // tooltip. None of the image names in this method contain "|", so the first "|" always
            // ends the image name. For example, with Shift held, the Play button and NORMAL size,
            // the result is "DM_TM_Icon_VR_ShiftPlayButton_44x22|" followed by string 2297, " + "
            // and string 3035. If imageId matches no case, both parts stay empty and the result is
            // just "|", so a caller splitting on "|" gets two empty strings.
            return imageName + "|" + tooltipText;
        }
        #endregion
    }
}
