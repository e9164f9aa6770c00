// Stand-in for Microsoft.Samples.LocalizationFilter, a design-time component of a published
// Windows Forms sample that filters the properties a localizer sees in the designer. At run time
// it does nothing; the controls only create it.
using System.ComponentModel;

namespace Microsoft.Samples
{
    public sealed class LocalizationFilter : Component
    {
    }
}
