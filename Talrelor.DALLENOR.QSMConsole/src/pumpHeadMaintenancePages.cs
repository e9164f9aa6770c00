/*
 * Identifies the pump head maintenance wizard pages; the members take the values 0 to 4 in
 * declared order.
 */
namespace Talrelor.DALLENOR
{
    public enum pumpHeadMaintenancePages
    {
        selectWizardPage,
        pumpHeadPage1,
        pumpHeadPage2,
        pumpheadPage3,
        washPlungersPage,
    }
}
