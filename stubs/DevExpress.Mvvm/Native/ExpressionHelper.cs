// Part of the stand-in for DevExpress MVVM (namespace DevExpress.Mvvm.Native, which the view models
// import): internal helper turning () => Property or vm => vm.Property into the property name.
using System;
using System.Linq.Expressions;

namespace DevExpress.Mvvm.Native
{
    internal static class ExpressionHelper
    {
        internal static string GetPropertyName(LambdaExpression expression)
        {
            var body = expression.Body is UnaryExpression unary ? unary.Operand : expression.Body;
            return (body as MemberExpression)?.Member.Name
                ?? throw new ArgumentException("Expected a property access, e.g. () => Property or vm => vm.Property.", nameof(expression));
        }
    }
}
