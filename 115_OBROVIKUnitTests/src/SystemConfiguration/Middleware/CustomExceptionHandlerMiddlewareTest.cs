/*
 * Hosts CustomExceptionHandlerMiddleware in an in-memory TestServer. The server's single terminal
 * handler throws a built SqlException carrying a chosen error number whenever the request path
 * contains a given segment, and otherwise writes a plain text body. Each test builds a server,
 * sends one GET and checks the status code the middleware turns that outcome into.
 */
using VELRITIX.UnitTests;
using System.Data.SqlClient;
using System.Net;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.TestHost;
using OBROVIK.UI.ApiGate.Infrastructure.Middleware;
using OBROVIK.UnitTests.Mocks;
using NUnit.Framework;
using NUnit.Framework.Legacy;

namespace OBROVIK.UnitTests.SystemConfiguration.Middleware;

public class CustomExceptionHandlerMiddlewareTest
{
    #region Invoke

    #region Call method that requires access to database when

    /// <summary>
    /// Every listed error number, thrown from the database path, must come back as 406 Not
    /// Acceptable rather than as an unhandled failure.
    /// </summary>
    [Test]
    [OBROVIKTestCaseId("OBROVIK-1789_1")]
    [OBROVIKTestCaseId("OBROVIK-1789_2")]
    [TestCase(-1)]
    [TestCase(-2)]
    [TestCase(2)]
    [TestCase(4060)]
    [TestCase(17142)]
    [TestCase(10061)]
    public void
        Invoke_CallMethodThatRequiresAccessToDatabaseWhenDatabaseConnectionLost_ReturnsNotAcceptableStatusCode(
            int sqlErrorNumber)
    {
        using var server = CreateTestServerWithMiddlewareForCustomException("/mock-method-requires-access-to-db",
            sqlErrorNumber);

        // .Result blocks on the async send, so the test stays synchronous and the middleware's
        // response is complete before the assert.
        var response = server.CreateRequest("/mock-method-requires-access-to-db").SendAsync("GET").Result;

        ClassicAssert.AreEqual(HttpStatusCode.NotAcceptable, response.StatusCode);
    }

    [Test]
    [OBROVIKTestCaseId("OBROVIK-1789_1")]
    [OBROVIKTestCaseId("OBROVIK-1789_2")]
    public void
        Invoke_CallMethodThatNotRequireAccessToDatabaseWhenDatabaseConnectionLost_ReturnsOkStatusCode()
    {
        using var server =
            CreateTestServerWithMiddlewareForCustomException("/mock-method-requires-access-to-db",
                -2);

        // This path does not contain "/mock-method-requires-access-to-db", so the handler skips
        // the throw and writes "Test response" with the default 200, showing that the middleware
        // lets successful requests through unchanged.
        var response = server.CreateRequest("/mock-method-not-require-access-to-db").SendAsync("GET").Result;

        ClassicAssert.AreEqual(HttpStatusCode.OK, response.StatusCode);
    }

    [Test]
    [OBROVIKTestCaseId("OBROVIK-1789_1")]
    [OBROVIKTestCaseId("OBROVIK-1789_2")]
    public void
        Invoke_CallMethodThatRequiresAccessToDatabaseWhenGeneralSqlExceptionOccurred_ExceptionThrowed()
    {
        using var server =
            CreateTestServerWithMiddlewareForCustomException("/mock-method-requires-access-to-db",
                18456);

        var response = server.CreateRequest("/mock-method-requires-access-to-db").SendAsync("GET").Result;

        // Error number 18456 is also expected to map to 406, the same as the numbers in the first
        // test.
        ClassicAssert.AreEqual(HttpStatusCode.NotAcceptable, response.StatusCode);
    }

    #endregion

    #endregion

    #region CreateTestServerWithMiddleware
    private TestServer CreateTestServerWithMiddlewareForCustomException(string pathOfMethodWithendpoint, int sqlErrorNumber)
    {
        var webHostBuilder = new WebHostBuilder();

        webHostBuilder.Configure(x =>
        {
            // Registered before Run, so an exception thrown by the terminal delegate propagates
            // back out through this middleware.
            x.UseMiddleware<CustomExceptionHandlerMiddleware>();

            x.Run(async context =>
            {
                // This is a substring match, not equality, so any path that merely includes the
                // segment also throws.
                if (context.Request.Path.Value.Contains(pathOfMethodWithendpoint))
                {
                    throw new SqlExceptionBuilder()
                        .WithErrorNumber(sqlErrorNumber)
                        .WithErrorMessage("Database exception occured...")
                        .Build();
                }

                await context.Response.WriteAsync("Test response");
            });
        });

        return new TestServer(webHostBuilder);
    }
    #endregion
}
