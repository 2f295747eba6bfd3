// Stand-in for Word as the add-in's host: Word starts the add-in through Add-in Express, which
// creates AddinModule and raises its events. This program does that host's part and no more: it
// opens the in-memory Word with a document, loads the add-in, raises the clicks or Word events named,
// shuts the add-in down and prints what the jobs left in the document and on the ribbon.
// Usage: mono WordHost.exe NAME[,NAME...] TEXTFILE [RECORDSFILE]
//   NAME        a control of the add-in module (rbEnvelopes, rbLabels, rbInsert, rbValidate,
//               rbValidateRecipientList, rbOptions, rbAbout, rbHelp, cbbInsert, rcLabelsDialog...)
//               or a Word event (WindowSelectionChange, DocumentOpen, MailMergeDataSourceValidate2...);
//               several are raised one after the other, as a user clicks in one Word session
//   TEXTFILE    the document's text, all of it selected
//   RECORDSFILE the document's mail-merge records, tab-separated, field names on the first line
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AddinExpress.MSO;
using DalneBex;
using Microsoft.Office.Interop.Word.InMemory;

namespace WordHost
{
    public static class Program
    {
        static readonly string[] WordEvents =
        {
            "DocumentOpen", "Quit", "WindowActivate", "WindowSelectionChange", "MailMergeAfterMerge", "MailMergeAfterRecordMerge",
            "MailMergeBeforeMerge", "MailMergeBeforeRecordMerge", "MailMergeDataSourceLoad", "MailMergeDataSourceValidate", "MailMergeDataSourceValidate2"
        };

        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: WordHost.exe NAME[,NAME...] TEXTFILE [RECORDSFILE]");
                return 2;
            }
            WordApplication word = new WordApplication();
            word.ActiveDocument.LoadText(File.ReadAllText(args[1]));
            if (args.Length > 2)
            {
                word.ActiveDocument.MailMergeSource.Load(args[2]);
            }
            Console.Write(Run(word, args[0].Split(',')));
            return 0;
        }

        /// <summary>
        /// Loads the add-in into word as Add-in Express does (the module, its host application, then
        /// AddinInitialize and AddinStartupComplete), raises the click of each control or Word event
        /// named, then AddinBeginShutdown and Quit, and returns what the jobs left in word and the
        /// ribbon as Word last showed it.
        /// </summary>
        public static string Run(WordApplication word, params string[] names)
        {
            AddinModule module = new AddinModule();
            module.Connect(word, int.Parse(word.Version.Split('.')[0]));
            foreach (string name in names)
            {
                if (WordEvents.Contains(name))
                {
                    module.RaiseWordEvent(name, word.Selection);
                }
                else
                {
                    module.RaiseClick(name);
                }
                // Word's message loop hands the add-in the messages it posted itself (1025, 1026).
                System.Windows.Forms.Application.DoEvents();
            }
            string ribbon = "";
            foreach (ADXRibbonTab tab in module.GetContainer().Components.OfType<ADXRibbonTab>())
            {
                foreach (ADXRibbonGroup group in tab.Controls.OfType<ADXRibbonGroup>().Where(g => g.Visible && g.Controls.Count > 0))
                {
                    IEnumerable<string> buttons = group.Controls.OfType<ADXRibbonButton>().Where(b => b.Visible).Select(b => b.Caption + (b.Enabled ? "" : " (disabled)"));
                    ribbon += "Ribbon " + tab.Caption + " | " + group.Caption + ": " + string.Join(", ", buttons) + Environment.NewLine;
                }
            }
            module.Disconnect();
            module.RaiseWordEvent("Quit", null);
            return word.Report() + ribbon;
        }
    }
}
