/*
 * Derives from the toolkit LinearAxis and adds or overrides no members.
 */
namespace LorbeRel.Views.DashboardOld.Controls;

using System.Windows.Controls.DataVisualization.Charting;
using LinearAxis = System.Windows.Controls.DataVisualization.Charting.LinearAxis;

public class NordLinearAxis : LinearAxis
{
}
