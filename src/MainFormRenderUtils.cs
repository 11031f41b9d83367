/*
 * Fills the first column and the data cells of the grid held by a P3ControlSet and keeps its
 * bank-mode menu items in step with the P3 settings. SetRowTitles labels rows from row 1 downward,
 * one row per track of each bank, or one row per bank in compressed view. RenderBankPartPlaylists
 * and RenderTrackPatterns place visual items along one row from a start column and return the next
 * free column, so a caller can chain them across the row. Both colour their cells through
 * SelectColor, which alternates backgrounds by whether the bank and track numbers are even or odd.
 */
using System.Drawing;

using SourceGrid2;

using P3Tools.P3;

namespace P3Tools
{
	/// <summary>
	/// MainFormRenderUtils contains routines to help in the rendering of the grid.
	/// </summary>
	public class MainFormRenderUtils
	{
		/// <summary> Shared private constructor </summary>
		private MainFormRenderUtils()
		{
		}

		/// <summary>Colors</summary>
        public static Color BackColor1 = Color.FromArgb(224, 224, 255);
        public static Color BackColor2 = Color.FromArgb(173, 173, 214);
        public static Color BackColor3 = Color.FromArgb(224, 253, 238);
        public static Color BackColor4 = Color.FromArgb(182, 224, 199);
        /// <summary>
        /// The part playlist cells always pass track 0 to SelectColor, so only BackColor5 (even
        /// banks) or BackColor7 (odd banks) is ever chosen from this group; for example, bank 3
        /// gets BackColor7.
        /// </summary>
        public static Color BackColor5 = Color.FromArgb(255, 224, 224);
        public static Color BackColor6 = Color.FromArgb(214, 173, 173);
        public static Color BackColor7 = Color.FromArgb(224, 224, 255);
        public static Color BackColor8 = Color.FromArgb(255, 253, 238);

        public static int ItemWidth = 60;

		/// <summary>Set the row titles</summary>
        public static void SetRowTitles(P3ControlSet p_P3CtrlSet)
		{
			// Rows are filled from 1, so row 0 of column 0 is never written here.
			int rrow = 1;

            for (int b = 0; b < p_P3CtrlSet.P3.NumOfUserBanks; b++)
            {
                if (!Consts.Instance.CompressedView)
                {
                    for (int p = 0; p < p_P3CtrlSet.P3.NumOfUserTracks; p++)
                    {
                        try
                        {
                            // Only the first track row of each bank also shows the BPM and program
                            // text.
                            if (p == 0)
                            {
                                p_P3CtrlSet.Grid[rrow, 0].Value = (string.Format("{0}, T{1}  {2}", p_P3CtrlSet.P3.GetBankFTS().GetVisualBankName(b), p + 1, p_P3CtrlSet.P3.GetBankFTS().GetVisualBpmPgm(b)));
                            }
                            else
                            {
                                p_P3CtrlSet.Grid[rrow, 0].Value = (string.Format("{0}, T{1}", p_P3CtrlSet.P3.GetBankFTS().GetVisualBankName(b), p + 1));
                            }
                        }
                        catch
                        { 
                        }
                        finally
                        {
                            // The row advances even when the label could not be built, so
                            // positions stay fixed: bank b, track p sits at row 1 + b *
                            // NumOfUserTracks + p. With 4 tracks, bank 2 track 1 is row 10.
                            rrow++;
                        }
                    }
                }
                else
                {
                    try
                    {
                        // In compressed view each bank takes a single row, so bank b is on row 1 +
                        // b.
                        p_P3CtrlSet.Grid[rrow, 0].Value = string.Format("{0}  {1}", p_P3CtrlSet.P3.GetBankFTS().GetVisualBankName(b), p_P3CtrlSet.P3.GetBankFTS().GetVisualBpmPgm(b));
                    }
                    catch
                    {
                    }
                    finally
                    {
                        rrow++;
                    }
                }
            }
			// Column 0 is resized only after every label is written, so its width fits the longest
			// label.
			p_P3CtrlSet.Grid.Columns[0].AutoSize(true);
		}

		/// <summary>Render the playlists</summary>
        public static int RenderBankPartPlaylists(P3ControlSet p_P3CtrlSet, bool CompressedMode, int Bank, int Track, int Row, int StartColumn)
		{
            int col = StartColumn;

            // Eight columns are always consumed, even when nothing is drawn, so every track row
            // keeps the same column layout.
            for (int ppatt = 0; ppatt < 8; ppatt++)
			{
                // In expanded view only track 0 gets the playlist cells. The other tracks skip
                // them but still advance the column, leaving those slots under the row span set
                // below.
                if (CompressedMode || Track == 0)
                {
                    P3PartsPlaylists l_PartPL = p_P3CtrlSet.P3.GetUserPartsPlayList(Bank, ppatt);

                    P3VisualItem cpart = l_PartPL.VisualItem;
                    cpart.BackColor = SelectColor(Bank, 0, BackColor5, BackColor6, BackColor7, BackColor7);
                    cpart.Refresh();

                    // Set the RowSpan, according to the format being used
                    if (!CompressedMode)
					{
						// This cell spans several rows because of the way 
						// this value is used for all tracks of a bank.
                        cpart.RowSpan = p_P3CtrlSet.P3.NumOfUserTracks;
					}
					else
					{
						// This cell doesnt span any extra rows.
						cpart.RowSpan = 1;
					}
                    // Register cell
                    p_P3CtrlSet.Grid[Row, col] = cpart;
                }
				col++;
			}
			// Always StartColumn + 8.
			return col;
		}

		/// <summary>Render the track patterns</summary>
        public static int RenderTrackPatterns(P3ControlSet p_P3CtrlSet, int Bank, int Track, int Row, int StartColumn)
		{
            int col = StartColumn;

            // Returns StartColumn + NumOfUserPatternsPerTrack, one column per pattern.
            for (int patt = 0; patt < p_P3CtrlSet.P3.NumOfUserPatternsPerTrack; patt++)
			{
                // The returned pattern supplies the visual item that becomes the cell at this row
                // and column.
                P3Pattern cpatt = p_P3CtrlSet.P3.SetPatternUserValues(Bank, Track, patt);
                P3VisualItem cell = cpatt.VisualItem;
                cell.BackColor = SelectColor(Bank, Track, BackColor1, BackColor2, BackColor3, BackColor4);
                cell.Refresh();

                // Register cell
                p_P3CtrlSet.Grid[Row, col] = cell;
                col++;
			}
			return col;
		}

        /// <summary>
        /// Picks one of four colours in a checkerboard by the parity of the bank and the track. For
        /// example, bank 1 and track 2 gives p_Color3, and bank 0 and track 1 gives p_Color2. A
        /// negative odd value has remainder -1, so it falls to the odd branch.
        /// </summary>
        private static Color SelectColor(int p_Bank, int p_Track, Color p_Color1, Color p_Color2, Color p_Color3, Color p_Color4)
        {
            if ((p_Bank % 2) == 0)
            {
                if ((p_Track % 2) == 0)
                {
                    return p_Color1;
                }
                else
                {
                    return p_Color2;
                }
            }
            else
            {
                if ((p_Track % 2) == 0)
                {
                    return p_Color3;
                }
                else
                {
                    return p_Color4;
                }
            }
        }

        /// <summary>
        /// Checks the apropiate menu bank mode depending on P3 bank mode
        /// </summary>
        public static void SetCurrentMode(P3ControlSet p_P3CtrlSet)
        {
            // Each case clears the other two items before checking its own, so exactly one is
            // checked afterward. A BankMode value not listed leaves all three as they were.
            switch (p_P3CtrlSet.P3.BankMode)
            {
                case P3.P3Config.BankMode.Mode3x16:
                    p_P3CtrlSet.Mode6x8.Checked = false;
                    p_P3CtrlSet.Mode12x4.Checked = false;
                    p_P3CtrlSet.Mode3x16.Checked = true;
                    break;
                case P3.P3Config.BankMode.Mode6x8:
                    p_P3CtrlSet.Mode3x16.Checked = false;
                    p_P3CtrlSet.Mode12x4.Checked = false;
                    p_P3CtrlSet.Mode6x8.Checked = true;
                    break;
                case P3.P3Config.BankMode.Mode12x4:
                    p_P3CtrlSet.Mode6x8.Checked = false;
                    p_P3CtrlSet.Mode3x16.Checked = false;
                    p_P3CtrlSet.Mode12x4.Checked = true;
                    break;
            } // switch
        }
	}
}
