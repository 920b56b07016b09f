/*
 * Prints a block of text line by line over as many pages as it needs. PrintPage stores the text in
 * a StringReader field and shows a print dialog. On OK, Print raises PrintHandler once per page,
 * and each call goes on reading from the shared reader where the previous page stopped.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace WinStart
{
    class PrintManager
    {
        public string PrintText;
        private StringReader strReader;    // the text still to print, kept from page to page

        public PrintManager()
        {
        }
        public void PrintPage(string DocumentName, string TextToPrint)
        {
            PrintText = TextToPrint;
            strReader = new StringReader(PrintText);
            PrintDocument printDoc = new PrintDocument();
            printDoc.PrintPage += new PrintPageEventHandler(this.PrintHandler);
            printDoc.DocumentName = DocumentName;
            PrintDialog dlg = new PrintDialog();  
            dlg.AllowSomePages = false;
            dlg.Document = printDoc;  
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                printDoc.Print();
            }
           
        }

        public void PrintHandler(object sender, PrintPageEventArgs ev)
        {
            Font printFont = new Font("Arial", 10, FontStyle.Regular);

            int count = 0;
            // Each offset is measured from the previous stop, so stops fall at 20, 100, 180 and
            // 240 units from the line start.
            float [] tabStopOffsets = new float [4];
            tabStopOffsets[0] = 20.0F;
            tabStopOffsets[1] = 80.0F;
            tabStopOffsets[2] = 80.0F;
            tabStopOffsets[3] = 60.0F;

            StringFormat format = new StringFormat();
            format.SetTabStops(0, tabStopOffsets);

            float leftMargin = ev.MarginBounds.Left;     
            float topMargin = ev.MarginBounds.Top;
            string textLine;
            float yPos;
            double linesPerPage = ev.MarginBounds.Height / printFont.GetHeight(ev.Graphics);
            while (count  < linesPerPage )                          
            {
                textLine = strReader.ReadLine();
                if (textLine == null) break;

                yPos = (printFont.GetHeight(ev.Graphics) * count + topMargin);
                ev.Graphics.DrawString(textLine, printFont, Brushes.Black,
                   leftMargin, yPos , format);
                count++;
            }
            // Peek returns -1 once all text is read, so another page is asked for only while lines
            // remain; the reader is disposed after the last page.
            ev.HasMorePages = strReader.Peek() != -1;
            if (!ev.HasMorePages) strReader.Dispose();
            printFont.Dispose();
            format.Dispose();
        }


    }
}
