using OBROVIK.Service.SystemConfiguration.Models;

namespace OBROVIK.Service.SystemConfiguration.Services.Abstract
{
    /// <summary>
    /// Settings of the program as a whole.
    /// </summary>
    public interface ISystemService
    {
        FunctionSettings GetFunctionSettings();

        void SetFunctionSettings(FunctionSettings functionSettings);
    }
}
