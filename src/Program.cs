/*
 * Reads tab-delimited lines from the Clipboard and, for each line, writes every pair of its pieces
 * as a new tab-separated line, keeping the order the pieces had in the line. The result replaces
 * the Clipboard text. Main does all the work, and each failed check goes through
 * ShowUsageErrorAndExit, which ends the process, so Main never runs past a failed check. Since a
 * line is checked only when the loop reaches it, a bad line anywhere stops the run before SetText,
 * leaving the Clipboard unchanged.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace RecombineRows2
{
    class Program
    {
        static readonly string UsageMessage = "To use this program, copy one or more lines of tab-delimited text to the Clipboard.  For example, the copied lines might look like this, where the spaces shown here are actually tabs:\r\n" +
            "\r\n" +
            "A B C\r\n" +
            "D E F G\r\n" +
            "\r\n" +
            "The program will recombine the text, create a new set of lines, and copy the new set to the Clipboard.  In the above example, the following lines will get copied to the Clipboard:\r\n" +
            "\r\n" +
            "A B\r\n" +
            "A C\r\n" +
            "B C\r\n" +
            "D E\r\n" +
            "D F\r\n" +
            "D G\r\n" +
            "E F\r\n" +
            "E G\r\n" +
            "F G\r\n";

        /// <summary>
        /// Clipboard access in Windows Forms requires a single-threaded apartment thread.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            bool containsText = Clipboard.ContainsText();
            if (!containsText)
            {
                ShowUsageErrorAndExit("The Clipboard does not contain text.");
            }

            string text = Clipboard.GetText();

            // Splitting on both '\r' and '\n' with RemoveEmptyEntries handles CRLF or LF endings
            // and drops blank lines. Text made only of line breaks therefore gives zero lines.
            string[] lines = text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            
            int lineCount = lines.Length;

            bool containsAtLeastOneLine = lineCount >= 1;
            if (!containsAtLeastOneLine)
            {
                ShowUsageErrorAndExit("The Clipboard must contain at least one line of tab-delimited text.");
            }

            StringBuilder sb = new StringBuilder();

            for (int lineIndex1 = 0; lineIndex1 < lineCount; lineIndex1++)
            {
                string line1 = lines[lineIndex1];

                // Empty entries are dropped, so "A\t\tB" yields two pieces, not three.
                string[] pieces = line1.Split(new char[] { '\t' }, StringSplitOptions.RemoveEmptyEntries);
                
                int pieceCount = pieces.Length;

                bool containsAtLeastTwoPieces = pieceCount >= 2;
                if (!containsAtLeastTwoPieces)
                {
                    // Exiting here discards pairs already built for earlier lines.
                    ShowUsageErrorAndExit("The following line does not contain at least two pieces of tab-delimited text:\r\n\r\n" + line1);
                }

                for (int pieceIndex1 = 0; pieceIndex1 < pieceCount; pieceIndex1++)
                {
                    string piece1 = pieces[pieceIndex1];

                    // Starting at pieceIndex1 + 1 emits each unordered pair once, so n pieces give
                    // n(n-1)/2 lines. For example, "D E F G" has 4 pieces and gives 6 lines.
                    for (int pieceIndex2 = pieceIndex1 + 1; pieceIndex2 < pieceCount; pieceIndex2++)
                    {
                        string piece2 = pieces[pieceIndex2];

                        sb.Append(piece1);
                        sb.Append('\t');
                        sb.Append(piece2);
                        // Every output line, the last one included, ends with a newline.
                        sb.AppendLine();
                    }
                }
            }

            Clipboard.SetText(sb.ToString());

            ShowInformationMessage("The results have been copied to the Clipboard.");
        }

        static void ShowUsageErrorAndExit(string errorDetails)
        {
            string errorMessage = string.Format("{0}\r\n\r\n{1}", errorDetails, UsageMessage);
            
            ShowErrorMessageAndExit(errorMessage);
        }

        static void ShowErrorMessageAndExit(string errorMessage)
        {
            ShowMessage(errorMessage, MessageBoxIcon.Exclamation);

            // Exit code 1 marks failure, and the process ends here rather than returning to Main.
            Environment.Exit(1);
        }

        static void ShowInformationMessage(string informationMessage)
        {
            ShowMessage(informationMessage, MessageBoxIcon.Information);
        }

        static void ShowMessage(string message, MessageBoxIcon icon)
        {
            MessageBox.Show(message, "Recombine Rows", MessageBoxButtons.OK, icon);
        }
    }
}
