// Stand-in for Word as the add-in's host: Word starts the add-in through Add-in Express, which
// creates AddinModule and raises its events. This program does that host's part and no more: it
// opens the in-memory Word with a document, loads the add-in, raises the clicks or Word events named,
// shuts the add-in down and prints what the jobs left in the document and on the ribbon, and the
// update the add-in launched.
// Usage: mono WordHost.exe NAME[,NAME...] TEXTFILE [RECORDSFILE]
//   NAME        a control of the add-in module (rbEnvelopes, rbLabels, rbInsert, rbValidate,
//               rbValidateRecipientList, rbOptions, rbAbout, rbHelp, cbbInsert, rcLabelsDialog...)
//               or a Word event (WindowSelectionChange, DocumentOpen, MailMergeDataSourceValidate2...);
//               several are raised one after the other, as a user clicks in one Word session
//   TEXTFILE    the document's text, all of it selected
//   RECORDSFILE the document's mail-merge records, tab-separated, field names on the first line
using System;
using System.Collections.Generic;
using System.Drawing;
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
        /// named, then AddinBeginShutdown and Quit, and returns what the jobs left in word, the
        /// ribbon as Word last showed it and the update the add-in launched. As in Word, the ribbon
        /// is shown once the add-in has started and again after each click or event, and a click on
        /// a ribbon control shown disabled or hidden does nothing.
        /// </summary>
        public static string Run(WordApplication word, params string[] names)
        {
            AddinModule module = new AddinModule();
            module.Connect(word, int.Parse(word.Version.Split('.')[0]));
            Dictionary<ADXRibbonControl, object> shown = ShowRibbon(module);
            foreach (string name in names)
            {
                if (WordEvents.Contains(name))
                {
                    module.RaiseWordEvent(name, word.Selection);
                }
                else if (!(module.FindControl(name) is ADXRibbonControl control) || control.Enabled && shown.ContainsKey(control))
                {
                    module.RaiseClick(name);
                }
                // Word's message loop hands the add-in the messages it posted itself (1025, 1026).
                System.Windows.Forms.Application.DoEvents();
                shown = ShowRibbon(module);
            }
            string ribbon = "";
            foreach (ADXRibbonTab tab in module.GetContainer().Components.OfType<ADXRibbonTab>().Where(shown.ContainsKey))
            {
                foreach (ADXRibbonGroup group in tab.Controls.OfType<ADXRibbonGroup>().Where(g => shown.ContainsKey(g) && g.Controls.Count > 0))
                {
                    IEnumerable<string> buttons = group.Controls.OfType<ADXRibbonButton>().Where(shown.ContainsKey)
                        .Select(b => b.Caption + (shown[b] is Image image ? " [" + image.Width + "x" + image.Height + "]" : "") + (b.Enabled ? "" : " (disabled)"));
                    ribbon += "Ribbon " + tab.Caption + " | " + group.Caption + ": " + string.Join(", ", buttons) + Environment.NewLine;
                }
            }
            module.Disconnect();
            module.RaiseWordEvent("Quit", null);
            if (module.LaunchedUpdate != null)
            {
                ribbon += "Update launched: " + module.LaunchedUpdate + Environment.NewLine;
            }
            return word.Report() + ribbon;
        }

        /// <summary>
        /// Word shows the add-in's ribbon: asks each tab, each group of a tab shown and each control of
        /// a group shown whether it is visible and for its image; returns the controls shown, each with
        /// the image the add-in gave.
        /// </summary>
        private static Dictionary<ADXRibbonControl, object> ShowRibbon(AddinModule module)
        {
            Dictionary<ADXRibbonControl, object> shown = new Dictionary<ADXRibbonControl, object>();
            Func<ADXRibbonControl, bool> show = control =>
            {
                if (!(bool)control.Query(ADXRibbonControlPropertyType.Visible))
                {
                    return false;
                }
                shown[control] = control.Query(ADXRibbonControlPropertyType.Image);
                return true;
            };
            foreach (ADXRibbonTab tab in module.GetContainer().Components.OfType<ADXRibbonTab>().Where(show))
            {
                foreach (ADXRibbonGroup group in tab.Controls.OfType<ADXRibbonGroup>().Where(show))
                {
                    foreach (ADXRibbonControl control in group.Controls.OfType<ADXRibbonControl>())
                    {
                        show(control);
                    }
                }
            }
            return shown;
        }
    }
}
