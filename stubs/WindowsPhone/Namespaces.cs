// Stands in for the Windows Phone SDK: namespaces that the app only imports. The app's build compiles this
// file in (WindowsPhone.targets), as an empty namespace is seen only inside its own compilation.
namespace System.Windows.Documents { }
namespace System.Windows.Ink { }
namespace System.Windows.Media.Animation { }
namespace System.Windows.Resources { }
namespace System.Windows.Shapes { }
