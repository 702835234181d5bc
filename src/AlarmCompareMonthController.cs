/*
 * Answers two authorized GETs through one energy alarm service. Web API picks the parameterless
 * Get when buildId and date are absent, and that action returns a view model chosen by the
 * signed-in user's name. With both parameters present it returns the monthly comparison view model
 * for that building and date.
 */
using EMS.DAL.Services;
using System;
using System.Web.Http;

namespace EMS.UI.Controllers
{
    [Authorize]
    public class AlarmCompareMonthController : ApiController
    {
        /// <summary>
        /// Shared by both actions of this controller instance.
        /// </summary>
        private EnergyAlarmService service = new EnergyAlarmService();
        // GET api/AlarmCompareMonth
        public object Get()
        {
            try
            {
                // Authorize on the class keeps anonymous requests out, so this name comes from an
                // authenticated principal.
                string userName = this.User.Identity.Name;
                return service.GetViewModelByUserName(userName);
            }
            catch (Exception ex)
            {
                return InternalServerError(ex);
            }
        }

        // GET api/AlarmCompareMonth?buildId=&date=
        public object Get(string buildId, string date)
        {
            try
            {
                return service.GetCompareMonthViewModel(buildId, date);
            }
            catch (Exception ex)
            {
                // Failures answer 500, not a view model.
                return InternalServerError(ex);
            }
        }
    }
}
