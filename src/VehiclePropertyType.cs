/// <summary>
/// Names the three vehicle properties: power, control and durability.
/// </summary>
public enum VehiclePropertyType
{
    Power,
    Control,
    Durable
}
