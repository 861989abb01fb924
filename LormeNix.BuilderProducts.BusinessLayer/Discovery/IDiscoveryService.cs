/*
 * Contract that looks up one service by request, or lists the whole service directory.
 */
using System.Collections.Generic;

namespace LormeNix.BuilderProducts.BusinessLayer.Discovery
{
	public interface IDiscoveryService
	{
		ServiceDTO GetServiceInformation(ServiceInfoRequestDTO serviceInfoRequest);
		IEnumerable<ServiceDTO> GetServiceDirectory();
	}
}
