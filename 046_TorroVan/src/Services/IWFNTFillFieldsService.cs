/*
 * Declares one operation that takes a task code and fill-fields data and returns an
 * MWFEventLogDetailFillFields.
 */
using TorroVan.Messages;
using TorroVan.Services;

namespace TorroVan.Services
{
	public interface IWFNTFillFieldsService : IService
	{
		MWFEventLogDetailFillFields FillFields(MCode taskId_, MWFFillFieldsSaveData data_);
	}
}
