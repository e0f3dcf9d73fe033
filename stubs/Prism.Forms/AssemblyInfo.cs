// Stand-in for Prism.Forms: the XAML namespace that the app's XAML uses for Prism's view-model locator.
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://prismlibrary.com", "Prism.Mvvm")]
