/*
 * Contract for product conversion: look up one conversion for a request, suggest possible
 * conversions as a sequence, and fetch a dual specification.
 */
using System.Collections.Generic;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductConversion
{
    public interface IProductConversionService
    {
        ProductConversionDTO FindProductConversion(ProductConversionRequestDTO productConversionRequest);

        IEnumerable<ConversionSuggestionDTO> SuggestProductConversions(ConversionSuggestionRequestDTO conversionSuggestionRequest);

        DualSpecificationDTO GetDualSpecification(DualSpecificationRequestDTO dualSpecificationRequest);
    }
}
