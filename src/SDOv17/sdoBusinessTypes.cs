/*
 * COM-visible enumeration of business sectors, numbered consecutively from btAgriculture = 0.
 */
using System.Runtime.InteropServices;

namespace SDOv17
{
    [ComVisible(true)]
    public enum sdoBusinessTypes
    {
        btAgriculture = 0,
        btMining,
        btConstruction,
        btManufacturingFoodTobaccoAlcoholAndRelatedProducts,
        btManufacturingOtherNonDurableGoodsClothing,
        btManufacturingDurableGoodsCars,
        btTransport,
        btCommunicationsElectricGasSanitary,
        btWholesaleDurableGoods,
        btWholesaleNonDurableGoods,
        btRetail,
        btAccountants,
        btFinanceInsuranceRealEstate,
        btBusinessServices,
        btGovernmentLegalAndEducation,
        btLeisureAndPersonalServices,
        btMembershipNonCommercial,
        /// <summary>
        /// btOther is the last value, 17. Inserting a member earlier would renumber every member
        /// after it and change the integers COM clients receive.
        /// </summary>
        btOther
    }
}
