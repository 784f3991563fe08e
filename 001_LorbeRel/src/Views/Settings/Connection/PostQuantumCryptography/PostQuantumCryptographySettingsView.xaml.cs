/*
 * Code-behind for the post-quantum cryptography settings view; loads its XAML markup.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Settings.Connection.PostQuantumCryptography;

public partial class PostQuantumCryptographySettingsView
{
    public PostQuantumCryptographySettingsView()
    {
        InitializeComponent();
    }
}
