/*
 * Serves an authorized GET that passes a building id and date to the energy alarm service and
 * returns its department comparison view model, or an error result if anything throws.
 */
using EMS.DAL.Services;
using System;
using System.Web.Http;

namespace EMS.UI.Controllers
{
    [Authorize]
    public class AlarmCompareDeptController : ApiController
    {
        private EnergyAlarmService service = new EnergyAlarmService();
        // GET api/AlarmCompareDept?buildId=&date=
        public object Get(string buildId, string date)
        {
            try
            {
                // Both query strings go through as received, since this action does no parsing or
                // validation of its own.
                return service.GetCompareDeptMonthViewModel(buildId, date);
            }
            catch (Exception ex)
            {
                // Any failure answers 500 in place of the view model.
                return InternalServerError(ex);
            }
        }
    }
}
