/*
 * Serves one authorized GET that passes a building id and date to the energy alarm service and
 * returns the MomDeptMonth view model, or an error result when anything throws.
 */
using EMS.DAL.Services;
using System;
using System.Web.Http;

namespace EMS.UI.Controllers
{
    [Authorize]
    public class AlarmMomDeptController : ApiController
    {
        private EnergyAlarmService service = new EnergyAlarmService();
        // GET api/AlarmMomDept?buildId=&date=

        public object Get(string buildId, string date)
        {
            try
            {
                // The strings are passed on unchanged, with no checks here.
                return service.GetMomDeptMonthViewModel(buildId, date);
            }
            catch (Exception ex)
            {
                // Answers 500 in place of the view model.
                return InternalServerError(ex);
            }
        }
    }
}
