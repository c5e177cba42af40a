/*
 * Contract implemented by SurveyService: an availability check that may queue a notification, and
 * config creation.
 */
using System.Threading.Tasks;
using Models.Survey;

namespace BusinessLogic.Interfaces
{
	public interface ISurveyService
	{
		Task ShowSurveyIfAny();

		Task<SurveyConfig> GetConfig();
	}
}
