/*
 * Routes print requests to this terminal's agent devices and returns their results as tasks of
 * result arrays. Most public methods find a device, either through a section's printer id in
 * PostToSection, from the terminal's local devices or by a device id. When no device is found they
 * return an already failed task; otherwise Post runs Print on the thread pool. Print lays the
 * document out at the device's tape width, turning a report element into markup first. It then
 * hands one string per line element to the device's driver. Cash drawer calls run synchronously,
 * and their failures are only logged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using log4net;
using Brarovo.CashServer.Data;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Helpers;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.Print.Tags;
using Brarovo.Framework.Common.Print.VirtualTape;
using Brarovo.Framework.Common.Print.VirtualTape.Fonts;

namespace Brarovo.CashServer.Agent.Print
{
    /// <summary>
    /// The terminal's print agent: finds the device a document goes to, lays the document out for
    /// that device's tape and posts it to the device's driver. A document with no device to go to
    /// gets a failed result, never an exception.
    /// </summary>
    public static class PrintManager
    {
        /// <summary>
        /// Read from ServiceFactory.Instance on each access, so no service is held between calls.
        /// </summary>
        private static IServiceFactory Services
        {
            get { return ServiceFactory.Instance; }
        }

        /// <summary>
        /// A logger is requested from LogFactory each time a message is written.
        /// </summary>
        private static ILog Log
        {
            get { return LogFactory.Instance.GetLogger(typeof(PrintManager)); }
        }

        /// <summary>
        /// Where the caller allows it, the terminal's own bill printer is used instead of the section's.
        /// </summary>
        public static Task<AgentPostResult[]> PrintBill(IRestaurantSection section, XElement document, bool isPreliminary, bool allowTerminalOverride)
        {
            // The section is skipped only when the caller allows the override and the terminal's
            // BillPrinterId resolves to a printer. Otherwise the section's bill printer is used,
            // or the call fails if the section has none.
            var printer = allowTerminalOverride ? Services.LocalDevices.TryGetPrinter(Services.Config.BillPrinterId) : null;
            if (printer == null)
                return PostToSection(section, s => s.BillPrinterId, "bill", document);
            // isPreliminary changes only this log text, not where or how the bill is printed.
            Log.InfoFormat("{0} bill goes to the terminal's bill printer {1}.", isPreliminary ? "Preliminary" : "Final", printer.Name);
            return Post(printer, document);
        }

        public static Task<AgentPostResult[]> PrintDish(IRestaurantSection section, XElement document)
        {
            return PostToSection(section, s => s.DishPrinterId, "dish", document);
        }

        public static Task<AgentPostResult[]> PrintDocument(IRestaurantSection section, XElement document)
        {
            return PostToSection(section, s => s.DocumentPrinterId, "document", document);
        }

        /// <summary>
        /// With saveToFile the sticker's text is kept in the Stickers folder of the home path as well, in a
        /// file of its own: the time, then a unique part.
        /// </summary>
        public static Task<AgentPostResult[]> PrintSticker(IRestaurantSection section, XElement document, bool saveToFile = false)
        {
            var printer = TryGetStickerPrinter(section);
            // Without saveToFile, or when the section has no sticker printer, the sticker goes the
            // common way. That way gives the failed result when the printer is missing.
            if (!saveToFile || printer == null)
                return PostToSection(section, s => s.StickerPrinterId, "sticker", document);
            return Task.Run(() =>
            {
                // The lines are laid out once, so the printed sticker and the saved file hold the
                // same lines.
                var lines = LinesFor(printer, document);
                try
                {
                    return new[] { printer.Driver.Print(lines) };
                }
                finally
                {
                    // Because this runs in finally, the file is written even when the driver call
                    // throws. The name is the local time as yyyyMMdd-HHmmss-fff, a dash, then 32
                    // hex digits of a new Guid. Two stickers saved in the same millisecond
                    // therefore still get distinct files.
                    var folder = Path.Combine(HomePathHelper.HomePath, "Stickers");
                    Directory.CreateDirectory(folder);
                    File.WriteAllLines(Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + Guid.NewGuid().ToString("N") + ".txt"), lines);
                }
            });
        }

        /// <summary>
        /// A barcode for a document item goes to the document printer of this terminal's section.
        /// </summary>
        public static Task<AgentPostResult[]> PrintDocumentItemBarcode(XElement document)
        {
            // The terminal's point of document creation is preferred; the fast food section is
            // only the fallback.
            var section = Services.Documents.GetPointOfDocumentCreationForLocalTerminal() ?? Services.Orders.TryGetFastFoodSection();
            if (section == null)
                return Failed("This terminal has no document section.");
            return PrintDocument(section, document);
        }

        public static Task<AgentPostResult[]> PrintReport(XElement document)
        {
            var printer = Services.LocalDevices.ReportPrinter;
            return printer == null ? Failed("This terminal has no report printer.") : Post(printer, document);
        }

        public static Task<AgentPostResult[]> PrintOnPrintingDevice(Guid printerId, XElement document)
        {
            var device = Services.LocalDevices.TryGetDevice(printerId);
            return device == null ? Failed(NoDeviceText(printerId)) : Post(device, document);
        }

        /// <summary>
        /// With waitForComplete the receipt is printed before the call returns.
        /// </summary>
        public static Task<AgentPostResult[]> PrintReceiptCheque(ICashRegister cashRegister, XElement document, bool waitForComplete = false)
        {
            // A null register gives the same failed result as a register this terminal does not
            // serve.
            var device = cashRegister == null ? null : Services.LocalDevices.TryGetDevice(cashRegister.Id);
            if (device == null)
                return Failed("The cash register is not served by this terminal.");
            // With waitForComplete the layout and driver call run on the caller's thread, and the
            // result comes back as an already completed task.
            return waitForComplete ? Task.FromResult(Print(device, document)) : Post(device, document);
        }

        public static Task<AgentPostResult[]> PrintReceiptChequeForDefaultCashRegister(XElement document)
        {
            return PrintReceiptCheque(Services.LocalDevices.DefaultCashRegister, document);
        }

        public static Task<AgentPostResult> ReadyForPrinting(PrintingAgentDevice printer)
        {
            // The readiness check runs on the thread pool, and printer is dereferenced there, so
            // it must not be null.
            return Task.Run(() => printer.Driver.CheckReady());
        }

        public static bool CanPrintSticker(IRestaurantSection section)
        {
            var printer = TryGetStickerPrinter(section);
            // A section's sticker printer that is not a label printer counts as unable to print
            // stickers.
            return printer != null && printer.IsLabelPrinter;
        }

        private static PrintingAgentDevice TryGetStickerPrinter(IRestaurantSection section)
        {
            return section == null ? null : Services.LocalDevices.TryGetPrinter(section.StickerPrinterId);
        }

        public static bool IsReportPrinterSet()
        {
            return Services.LocalDevices.ReportPrinter != null;
        }

        public static bool DocumentIsStiReport(XElement document)
        {
            // Only the local name is compared, so the element's namespace is ignored.
            return document.Name.LocalName == StiReportRenderer.TagName;
        }

        /// <summary>
        /// The document laid out for the device's tape: one element per line.
        /// </summary>
        public static XElement FormatDocumentOnPrintingDevice(Guid printingDeviceId, XElement document)
        {
            // Unlike the print methods, an unknown id throws ArgumentException here instead of
            // giving a failed result.
            var device = Services.LocalDevices.TryGetDevice(printingDeviceId)
                ?? throw new ArgumentException(NoDeviceText(printingDeviceId), nameof(printingDeviceId));
            return LayOut(device, document);
        }

        public static void OpenCashDrawer(Guid printerId)
        {
            var device = Services.LocalDevices.TryGetDevice(printerId);
            // This runs on the caller's thread, and the outcome is only logged; the caller gets
            // nothing back.
            LogCashDrawerFailure(device == null ? AgentPostResult.Failed(NoDeviceText(printerId)) : device.Driver.OpenCashDrawer());
        }

        public static void OpenBillPrinterCashDrawer(IRestaurantSection section)
        {
            // section is dereferenced, so it must not be null; its Name goes into the failure
            // text.
            if (section.BillPrinterId.HasValue)
                OpenCashDrawer(section.BillPrinterId.Value);
            else
                LogCashDrawerFailure(AgentPostResult.Failed("Section '" + section.Name + "' has no bill printer."));
        }

        private static Task<AgentPostResult[]> PostToSection(IRestaurantSection section, Func<IRestaurantSection, Guid?> printerId, string printerKind, XElement document)
        {
            if (section == null)
                return Failed("The document has no section to print in.");
            // printerKind only names the printer in the error text, for example "Section 'Bar' has
            // no dish printer."
            var printer = Services.LocalDevices.TryGetPrinter(printerId(section));
            return printer == null ? Failed("Section '" + section.Name + "' has no " + printerKind + " printer.") : Post(printer, document);
        }

        private static Task<AgentPostResult[]> Post(AgentDevice device, XElement document)
        {
            // Layout and the driver call run on the thread pool, so an exception from them faults
            // the returned task instead of reaching the caller directly.
            return Task.Run(() => Print(device, document));
        }

        private static AgentPostResult[] Print(AgentDevice device, XElement document)
        {
            // There is always exactly one result, wrapped in an array to match the task type the
            // public methods share.
            return new[] { device.Driver.Print(LinesFor(device, document)) };
        }

        private static string NoDeviceText(Guid deviceId)
        {
            return "There is no printing device " + deviceId + ".";
        }

        private static Task<AgentPostResult[]> Failed(string errorText)
        {
            // The task is already completed, so no thread is used for a document that has nowhere
            // to go.
            return Task.FromResult(new[] { AgentPostResult.Failed(errorText) });
        }

        private static IReadOnlyCollection<string> LinesFor(AgentDevice device, XElement document)
        {
            // Each child element of the layout is one tape line, and its Value is the line's text.
            // The list is materialized so the layout runs only once.
            return LayOut(device, document).Elements().Select(line => line.Value).ToList();
        }

        private static XElement LayOut(AgentDevice device, XElement document)
        {
            // A report element is first rendered to markup by StiReportRenderer, then laid out
            // like any other document at the device's TapeWidth.
            return LayOut(device.TapeWidth, DocumentIsStiReport(document) ? StiReportRenderer.Render(document) : document);
        }

        /// <summary>
        /// The markup laid out on a tape of the given width: one element per line.
        /// </summary>
        public static XElement LayOut(int tapeWidth, XElement document)
        {
            // One monospace font, tapeWidth characters wide, fills all three slots of the font
            // pack. For example, a device left at DefaultTapeWidth gets a 42-character line.
            var font = new Font { Width = tapeWidth };
            var tape = new Tape(new FontPack(font, font, font), CharWidthProviderFactory.Monospace, hyphenation: true);
            tape.Print(document, TagSets.Full);
            return tape.Format();
        }

        private static void LogCashDrawerFailure(AgentPostResult result)
        {
            // Successes are silent; only a failure is logged, as a warning carrying its error
            // text.
            if (!result.Success)
                Log.Warn("Cash drawer was not opened: " + result.ErrorText);
        }
    }
}
