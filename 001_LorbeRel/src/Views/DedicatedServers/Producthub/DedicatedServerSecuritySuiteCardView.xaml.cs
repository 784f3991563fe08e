using BrareVan.LorbeRel.Products.Contracts.ProductHub.Controls;

namespace LorbeRel.Views.DedicatedServers.Producthub;

/// <summary>
/// Interaction logic for DedicatedServerSecuritySuiteCard.xaml
/// </summary>
public partial class DedicatedServerSecuritySuiteCardView : SecuritySuiteCard
{

}
