/*
 * Builds print markup for the stop list: a centred title and the current time, a header pair, then
 * a two-column table with one row per item, set between lines. GetMarkup reads the model's items
 * on each call, so the markup shows them as they are at that moment.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Brarovo.Framework.Common.Print.Tags.Xml;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;
using Brarovo.Front.Localization.Resources;
using Brarovo.Front.Views.Cheques;

namespace Brarovo.Front.Main.Reports
{
    /// <summary>
    /// The stop list as printed: each stopped product with the amount that remains of it.
    /// </summary>
    public sealed class StopListReport
    {
        private readonly IStopListEditModel stopList;

        public StopListReport(IStopListEditModel stopList)
        {
            this.stopList = stopList;
        }

        public XElement GetMarkup()
        {
            return new Doc(
                new Center(ReportLocalResources.StopListReportName),
                new Center(DateTime.Now.ToString(ChequeTemplates.TimeFormat)),
                new Np(),
                new Pair(ReportLocalResources.StopListProduct, ReportLocalResources.StopListRemainingAmount),
                new Line(),
                new Table(new Columns(new Column(AlignAttr.Left), new Column(AlignAttr.Right, new AutoWidthAttr())),
                    new Cells(stopList.Items.SelectMany(item => new[]
                    {
                        new TextCell(item.Product.Name),
                        new TextCell(ChequeTemplates.FormatAmount(item.RemainingAmount))
                    }))),
                new Line());
        }
    }
}
