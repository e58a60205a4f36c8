using System;
using System.Threading.Tasks;

namespace LocalDeviceAgent
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "0.4.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="LocalDeviceAgent.ILDAService")]
    internal interface ILDAService
    {
        
        [System.ServiceModel.OperationContractAttribute(Name="EnumeratePrintersAsync", Action="http://tempuri.org/ILDAService/EnumeratePrinters", ReplyAction="http://tempuri.org/ILDAService/EnumeratePrintersResponse")]
        System.Threading.Tasks.Task<EnumeratePrintersResponse> EnumeratePrintersAsync(EnumeratePrintersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Name="GetPropertyAsync", Action="http://tempuri.org/ILDAService/GetProperty", ReplyAction="http://tempuri.org/ILDAService/GetPropertyResponse")]
        System.Threading.Tasks.Task<GetPropertyResponse> GetPropertyAsync(GetPropertyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Name="SetPropertyAsync", Action="http://tempuri.org/ILDAService/SetProperty", ReplyAction="http://tempuri.org/ILDAService/SetPropertyResponse")]
        System.Threading.Tasks.Task<SetPropertyResponse> SetPropertyAsync(SetPropertyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Name="GetLastErrorAsync", Action="http://tempuri.org/ILDAService/GetLastError", ReplyAction="http://tempuri.org/ILDAService/GetLastErrorResponse")]
        System.Threading.Tasks.Task<GetLastErrorResponse> GetLastErrorAsync(GetLastErrorRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Name="ClearCacheAsync", Action="http://tempuri.org/ILDAService/ClearCache", ReplyAction="http://tempuri.org/ILDAService/ClearCacheResponse")]
        System.Threading.Tasks.Task<ClearCacheResponse> ClearCacheAsync(ClearCacheRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Name="GetSupportedPropertiesAsync", Action="http://tempuri.org/ILDAService/GetSupportedProperties", ReplyAction="http://tempuri.org/ILDAService/GetSupportedPropertiesResponse")]
        System.Threading.Tasks.Task<GetSupportedPropertiesResponse> GetSupportedPropertiesAsync(GetSupportedPropertiesRequest request);
    }
}
