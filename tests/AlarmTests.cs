/*
 * Drives the Web API pipeline in memory through WebApiConfig and its sign-in handler. The tests
 * check the comparison sums, a user's building list and error status codes.
 */
using EMS.DAL.ViewModels;
using EMS.UI;
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web.Http;
using Xunit;

public class AlarmTests
{
    /// <summary>
    /// Each call builds a fresh in-memory server, so requests share no state; the default
    /// credentials belong to a user that the tests expect to sign in.
    /// </summary>
    private static Task<HttpResponseMessage> Get(string url, string credentials = "admin:admin123")
    {
        var config = new HttpConfiguration();
        WebApiConfig.Register(config);
        var client = new HttpClient(new HttpServer(config));
        client.DefaultRequestHeaders.Add("Authorization", "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(credentials)));
        return client.GetAsync("http://localhost/api/" + url);
    }

    // April has 30 days; 2025-03-31 and 2025-06-01 count in no period.
    [Theory]
    [InlineData("AlarmMomDay", "Chiller 30 0  Light 6 0  Pump 0 2.5 -1")]
    [InlineData("AlarmMomMonth", "Chiller 30 20 0.5 Light 12 10 0.2 Pump 2.5 0 ")]
    [InlineData("AlarmCompareMonth", "Chiller 30 0  Light 12 9 0.3333 Pump 2.5 0 ")]
    [InlineData("AlarmMomDept", "Office 14.5 10 0.45 Plant 30 20 0.5")]
    [InlineData("AlarmCompareDept", "Office 14.5 9 0.6111 Plant 30 0 ")]
    public async Task CompareViews(string controller, string expected)
    {
        var model = await (await Get(controller + "?buildId=B1&date=2025-05-15")).Content.ReadAsAsync<EnergyAlarmViewModel>();
        // A null Rate prints as nothing, which leaves two spaces before the next name, as in
        // "Chiller 30 0  Light".
        Assert.Equal(expected, string.Join(" ", model.Items.Select(i => $"{i.Name} {i.Value:0.##} {i.CompareValue:0.##} {i.Rate}")));
    }

    [Fact]
    public async Task OnlyASignedInUserGetsTheirBuildings()
    {
        Assert.Equal(new[] { "B1", "B2" }, (await (await Get("AlarmCompareMonth")).Content.ReadAsAsync<EnergyAlarmViewModel>()).Builds);
        // The test expects 401 when the password does not match.
        Assert.Equal(401, (int)(await Get("AlarmCompareMonth", "admin:wrong")).StatusCode);
    }

    [Fact]
    public async Task DateThatDoesNotParseAnswersAnError()
    {
        // February 30 fails the exact date parse, and the test expects that failure to surface as
        // a 500.
        Assert.Equal(500, (int)(await Get("AlarmMomDept?buildId=B1&date=2025-02-30")).StatusCode);
    }
}
