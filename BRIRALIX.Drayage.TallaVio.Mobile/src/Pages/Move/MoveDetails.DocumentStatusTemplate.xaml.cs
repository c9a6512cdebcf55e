/*
 * Builds, in code, the list cell that shows one document's status row on the move details page:
 * the document type on the left, and on the right either a check image or a close image with a
 * scan button. LoadDataTemplate creates the controls and binds them to the row item, and it calls
 * FindResource and FindReference, which both search parentValues in array order. parentValues must
 * therefore be filled before LoadDataTemplate runs, because both lookups iterate over it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using BRIRALIX.Drayage.TallaVio.Mobile.CustomControls;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Move
{
    public partial class MoveDetails : NavigatingPage, IPersistentView
    {
        private sealed partial class DocumentStatusItemTemplate
        {
            /// <summary>
            /// Ancestor objects searched in array order by both lookup helpers, so an earlier entry
            /// wins over a later one that holds the same key or name.
            /// </summary>
            internal object[] parentValues;

            /// <summary>
            /// Each call builds a new, separate cell tree, so rows never share controls. The row
            /// bindings DocumentType, IsScanned and IsScanButtonVisible resolve against the item
            /// set as the cell's binding context.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var cell = new CustomViewCell();
                var nameScope = new NameScope();
                // The cell gets its own empty name scope, so names registered inside one row stay
                // separate from other rows and from the page.
                NameScope.SetNameScope(cell, nameScope);

                var grid = new Grid
                {
                    Padding = new Thickness(15, 0, 15, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    ColumnSpacing = 0,
                    RowSpacing = 20
                };
                // The two star columns split the row width in half, with document type on the left
                // and scan status on the right.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });

                var documentTypeLabel = new Label
                {
                    Margin = new Thickness(0),
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.Center
                };
                Grid.SetRow(documentTypeLabel, 0);
                Grid.SetColumn(documentTypeLabel, 0);
                documentTypeLabel.SetBinding(Label.TextProperty, new Binding("DocumentType"));
                // TextSize must resolve to a double, because FindResource returns null when the
                // key is missing and unboxing null throws.
                documentTypeLabel.FontSize = (double)FindResource("TextSize");
                documentTypeLabel.TextColor = Color.Black;
                documentTypeLabel.FontAttributes = FontAttributes.Bold;
                grid.Children.Add(documentTypeLabel);

                var scannedImage = new Image
                {
                    Source = ImageSource.FromFile("check_icon.png"),
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                    HeightRequest = 30,
                    WidthRequest = 30,
                    Aspect = Aspect.Fill
                };
                // The check image and scanPanel both sit in row 0, column 1. Their two visibility
                // bindings decide which one shows, and they overlap when both are true.
                Grid.SetRow(scannedImage, 0);
                Grid.SetColumn(scannedImage, 1);
                scannedImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsScanned"));
                grid.Children.Add(scannedImage);

                var scanPanel = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    BackgroundColor = Color.Transparent
                };
                Grid.SetRow(scanPanel, 0);
                Grid.SetColumn(scanPanel, 1);
                scanPanel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsScanButtonVisible"));

                var notScannedImage = new Image
                {
                    Source = ImageSource.FromFile("fab_close.png"),
                    VerticalOptions = LayoutOptions.Center,
                    HeightRequest = 35,
                    WidthRequest = 35,
                    Aspect = Aspect.Fill
                };
                scanPanel.Children.Add(notScannedImage);

                var scanButton = new Button
                {
                    Text = AppResources.btn_scan,
                    BackgroundColor = Color.FromRgb(45, 116, 229),
                    TextColor = Color.White,
                    Margin = new Thickness(5, 0, 5, 0),
                    VerticalOptions = LayoutOptions.Center,
                    WidthRequest = 100,
                    FontAttributes = FontAttributes.Bold
                };
                // The command comes from the binding context of the element named MoveDetail,
                // found through parentValues, and not from the row item.
                scanButton.SetBinding(Button.CommandProperty,
                    new Binding("BindingContext.ScanDocumentCommand", source: FindReference("MoveDetail")));
                // The "." path passes the row item itself, so the command knows which document to
                // scan.
                scanButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
                // This is separate from the panel's visibility, so a visible panel with a hidden
                // button shows only the close image.
                scanButton.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("BindingContext.IsDriverScanner", source: FindReference("MoveDetail")));
                scanPanel.Children.Add(scanButton);

                grid.Children.Add(scanPanel);

                cell.View = grid;
                return cell;
            }

            /// <summary>
            /// Checks the resources of VisualElement entries only, then the application resources.
            /// For example, if both the first parent and the application define TextSize, the
            /// parent's value is returned. If neither defines the key, the result is null.
            /// </summary>
            private object FindResource(string key)
            {
                foreach (var parent in parentValues)
                {
                    var element = parent as VisualElement;
                    object value;
                    if (element != null && element.Resources != null && element.Resources.TryGetValue(key, out value))
                    {
                        return value;
                    }
                }

                var application = Application.Current;
                object applicationValue;
                if (application != null && application.Resources != null && application.Resources.TryGetValue(key, out applicationValue))
                {
                    return applicationValue;
                }

                return null;
            }

            private object FindReference(string name)
            {
                // Entries that are not BindableObjects, or that have no name scope, are skipped.
                // The first scope containing the name wins, and the result is null if no scope has
                // it.
                foreach (var parent in parentValues)
                {
                    var bindable = parent as BindableObject;
                    var scope = bindable == null ? null : NameScope.GetNameScope(bindable);
                    var found = scope == null ? null : scope.FindByName(name);
                    if (found != null)
                    {
                        return found;
                    }
                }

                return null;
            }
        }
    }
}
