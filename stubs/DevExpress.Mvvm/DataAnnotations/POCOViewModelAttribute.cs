// Stand-in for DevExpress MVVM: DevExpress.Mvvm.DataAnnotations.POCOViewModelAttribute. The
// subclass that ViewModelSource builds also raises PropertyChanging where it asks for it.
using System;

namespace DevExpress.Mvvm.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class POCOViewModelAttribute : Attribute
    {
        public bool ImplementINotifyPropertyChanging { get; set; }
    }
}
