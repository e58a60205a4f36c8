/*
 * Wires a controller to a mocked ControllerContext whose HttpContext returns an authenticated
 * "admin" user, a request with an "en" Accept-Language header and no cookies, and a response with
 * an empty, writable header collection. The mocks stay public so a test can add setups after
 * construction, and the constructor also sets a private static field of AuthenticationSettings
 * through reflection.
 */
using System.Collections.Generic;
using System.Security.Claims;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

using Moq;

using OBROVIK.UnitTests.Core;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.Common.Authentication;

using System.Reflection;

namespace VELRITIX.UnitTests
{
    public class MockControllerContext
    {
        public Mock<ControllerContext> ControllerContextMock { get; } = new Mock<ControllerContext>();
        public Mock<IRequestCookieCollection> СookieMock { get; } = new Mock<IRequestCookieCollection>();
        public Mock<HttpContext> AuthContextMock { get; } = new Mock<HttpContext>();
        public Mock<HttpRequest> RequestMock { get; } = new Mock<HttpRequest>();
        public Mock<HttpResponse> ResponseMock { get; } = new Mock<HttpResponse>();
        public Mock<HttpContext> ContextMock { get; } = new Mock<HttpContext>();

        public MockControllerContext(ControllerBase controller)
        {
            controller.ControllerContext = ControllerContextMock.Object;
            // The mock's object is assigned first, so HttpContext is set on that same instance.
            controller.ControllerContext.HttpContext = ContextMock.Object;

            // AuthContextMock shares RequestMock but is never attached to the controller here.
            AuthContextMock.Setup(o => o.Request).Returns(RequestMock.Object);

            // The first two claim types are the standard ClaimTypes.Name and ClaimTypes.Role URIs.
            var claims = new List<Claim>
            {
                new Claim("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/name", "admin"),
                new Claim("http://schemas.microsoft.com/ws/2008/06/identity/claims/role", UserRoles.Admin.ToString()),
                new Claim("authentication_type", OBROVIK.Utility.Common.Authentication.AuthenticationType.OBROVIK.ToString())
            };

            var identity = new Mock<ClaimsIdentity>();

            identity.Setup(u => u.IsAuthenticated).Returns(true);
            identity.Setup(u => u.Name).Returns("admin");

            // Only Identity and Claims are set up on the principal; other virtual members such as
            // FindFirst or IsInRole return Moq defaults rather than reading this list.
            var claimsPrincipal = new Mock<ClaimsPrincipal>();

            claimsPrincipal.Setup(u => u.Identity).Returns(identity.Object);
            claimsPrincipal.Setup(u => u.Claims).Returns(claims);

            ContextMock.Setup(o => o.User).Returns(claimsPrincipal.Object);

            // A real HeaderDictionary, so header lookups behave as they would in a live request.
            var headers = new HeaderDictionary();
            headers.Add("Accept-Language", new Microsoft.Extensions.Primitives.StringValues("en"));
            RequestMock.Setup(x => x.Headers).Returns(headers);

            // Every ContainsKey check reports false, so code under test sees no cookies.
            СookieMock.Setup(o => o.ContainsKey(It.IsAny<string>())).Returns(false);
            RequestMock.Setup(o => o.Cookies).Returns(СookieMock.Object);

            ContextMock.Setup(o => o.Request).Returns(RequestMock.Object);

            // A real, empty collection, so code under test can add response headers and a test can
            // read them back through ResponseMock.
            var responseHeaders = new HeaderDictionary();

            ResponseMock.Setup(o => o.Headers).Returns(responseHeaders);
            ContextMock.Setup(o => o.Response).Returns(ResponseMock.Object);

            // If the field is missing or renamed, GetField returns null and SetValue throws
            // NullReferenceException.
            typeof(OBROVIK.Utility.Common.Authentication.AuthenticationSettings).GetField("_projectCookieNamePrefix", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "");
        }
    }
}
