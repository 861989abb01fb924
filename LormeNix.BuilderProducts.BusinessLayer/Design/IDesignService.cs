/*
 * Contract with one search method for each designer category, eleven in all, matching the
 * DesignerType members other than None. Each method takes a request specific to its category and
 * returns a sequence of design results for that category.
 */
using System.Collections.Generic;

namespace LormeNix.BuilderProducts.BusinessLayer.Design
{
    public interface IDesignService
	{
        IEnumerable<AnchorBoltDesignDTO> FindAnchorBolts(AnchorBoltDesignRequestDTO  requestDTO);
        IEnumerable<EmbeddedAnchorDesignDTO> FindEmbeddedAnchors(EmbeddedAnchorDesignRequestDTO requestDTO);
        IEnumerable<EpoxyDesignDTO> FindEpoxies(EpoxyDesignRequestDTO requestDTO);
        IEnumerable<FoundationStrapDesignDTO> FindFoundationStraps(FoundationStrapDesignRequestDTO requestDTO);
        IEnumerable<HangerDesignDTO> FindHangers(HangerDesignRequestDTO requestDTO);
        IEnumerable<HoldownDesignDTO> FindHoldowns(HoldownDesignRequestDTO requestDTO);
        IEnumerable<MechanicalAnchorDesignDTO> FindMechanicalAnchors(MechanicalAnchorDesignRequestDTO requestDTO);
        IEnumerable<ShearConnectorDesignDTO> FindShearConnectors(ShearConnectorDesignRequestDTO requestDTO);
        IEnumerable<SheathingDesignDTO> FindSheathing(SheathingDesignRequestDTO requestDTO);
        IEnumerable<StrapDesignDTO> FindStraps(StrapDesignRequestDTO requestDTO);
		IEnumerable<ToenailedFastenerDesignDTO> FindToenailedFasteners(ToenailedFastenerDesignRequestDTO requestDTO);
    }
}
