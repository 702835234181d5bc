/*
 * Answers two authorized GETs through one energy alarm service. Without query parameters it
 * returns the view model looked up by the signed-in user's name. When buildId and date are both
 * supplied, Web API routes to the overload returning the MomDay view model. Each action returns
 * InternalServerError instead of throwing.
 */
using EMS.DAL.Services;
using System;
using System.Web.Http;

namespace EMS.UI.Controllers
{
    [Authorize]
    public class AlarmMomDayController : ApiController
    {
        private EnergyAlarmService service = new EnergyAlarmService();
        // GET api/AlarmMomDay
        public object Get()
        {
            try
            {
                // The identity name is the only input, and Authorize on the class keeps anonymous
                // callers out.
                string userName = this.User.Identity.Name;
                return service.GetViewModelByUserName(userName);
            }
            catch (Exception ex)
            {
                return InternalServerError(ex);
            }
        }

        // GET api/AlarmMomDay?buildId=&date=
        public object Get(string buildId, string date)
        {
            try
            {
                return service.GetMomDayViewModel(buildId, date);
            }
            catch (Exception ex)
            {
                // Callers get a 500 status on failure.
                return InternalServerError(ex);
            }
        }
    }
}
