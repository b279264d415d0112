/*
 * Code-behind for the application status view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace BelraRa.Modules.ApplicationStatus.Views
{
	public partial class ApplicationStatusView : UserControl
	{
		public ApplicationStatusView()
		{
		  InitializeComponent();
		}
	}
}
