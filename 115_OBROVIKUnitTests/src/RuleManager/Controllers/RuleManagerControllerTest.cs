/*
 * Holds an empty NUnit test class for the rule manager controller; it declares no tests, so
 * nothing runs from it.
 */
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Options;
using Moq;
using OBROVIK.Manager.Rule.Service.Abstract;
using NUnit.Framework;
using NUnit.Framework.Legacy;

namespace OBROVIK.UnitTests.RuleManager.Controllers
{
    public class RuleManagerControllerTest
    {
        
    }
}
