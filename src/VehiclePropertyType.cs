/// <summary>
/// The properties of a vehicle that can be upgraded.
/// </summary>
public enum VehiclePropertyType
{
    Power,
    Control,
    Durable
}
