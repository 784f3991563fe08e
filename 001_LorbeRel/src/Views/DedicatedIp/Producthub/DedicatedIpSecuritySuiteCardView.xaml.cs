using BrareVan.LorbeRel.Products.Contracts.ProductHub.Controls;

namespace LorbeRel.Views.DedicatedIp.Producthub;

/// <summary>
/// Interaction logic for DedicatedIpSecuritySuiteCard.xaml
/// </summary>
public partial class DedicatedIpSecuritySuiteCardView : SecuritySuiteCard
{

}
