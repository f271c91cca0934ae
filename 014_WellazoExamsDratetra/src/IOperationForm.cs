/*
 * Lets a form expose, and replace, the question it currently shows.
 */
using Wellazo.Exams.DataAccess;

namespace Wellazo.Exams.Dratetra
{
	public interface IOperationForm
	{
		Question CurrentQuestion { get; set; }
	}
}
