/*
 * Movement shapes as read from the XML MovementType attribute.
 */
namespace ConsumptionEstimator.XML_model
{
    public enum EnumMovementType
    {
        LINEAR = 0,
        CIRCULAR = 1,
    }
}
