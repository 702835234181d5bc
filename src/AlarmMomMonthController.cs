/*
 * Answers two authorized GETs through one energy alarm service. A request without parameters gets
 * the view model selected by the signed-in user's name. A request carrying buildId and date is
 * routed to the overload returning the MomMonth view model. Each action catches every exception
 * and returns InternalServerError.
 */
using EMS.DAL.Services;
using System;
using System.Web.Http;

namespace EMS.UI.Controllers
{
    [Authorize]
    public class AlarmMomMonthController : ApiController
    {
        private EnergyAlarmService service = new EnergyAlarmService();
        // GET api/AlarmMomMonth

        public object Get()
        {
            try
            {
                // Authorize on the class keeps anonymous requests out, so this reads the
                // authenticated user's name.
                string userName = this.User.Identity.Name;
                return service.GetViewModelByUserName(userName);
            }
            catch (Exception ex)
            {
                return InternalServerError(ex);
            }
        }

        // GET api/AlarmMomMonth?buildId=&date=
        public object Get(string buildId, string date)
        {
            try
            {
                return service.GetMomMonthViewModel(buildId, date);
            }
            catch (Exception ex)
            {
                // A 500 status replaces the view model.
                return InternalServerError(ex);
            }
        }
    }
}
