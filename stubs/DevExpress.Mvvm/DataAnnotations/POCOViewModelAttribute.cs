// Stand-in for DevExpress MVVM: DevExpress.Mvvm.DataAnnotations.POCOViewModelAttribute. Only a
// marker here: ViewModelSource generates no proxy, so nothing reads it.
using System;

namespace DevExpress.Mvvm.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class POCOViewModelAttribute : Attribute
    {
        public bool ImplementINotifyPropertyChanging { get; set; }
    }
}
