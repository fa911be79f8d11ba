using System;

namespace ExchangeData.TLV
{
    public enum TlvParameterGroup
    {
        /// <summary>
        /// Gerätezustandsparameter, z.B. Betriebsstunden, letzt gespeicherter Alarmzustand etc.
        /// </summary>
        DeviceParameter,

        /// <summary>
        /// WertebereichsGrenzen für die Nutzereingaben inkl. Defaultwerten und z.t. auch Einheiten
        /// Es ist eine Ausnahme notwendig: Flags==0 entspricht Default????
        /// </summary>
        UserParameter,

        /// <summary>
        /// Nutzereingabeparameter der 1. Therapie
        /// </summary>
        Set1TherapyParameter,

        /// <summary>
        /// Nutzereingabeparameter der 2. Therapie
        /// </summary>
        Set2TherapyParameter,

        /// <summary>
        /// Nutzereingabeparameter der 3. Therapie
        /// </summary>
        Set3TherapyParameter,




        /// <summary>
        /// Allgemeine Sammlung von Messwerten, welche direkt oder mit auswertung den Istwert des Patienten-Airflows wiedergeben.
        /// </summary>
        MeasurementValues,


        DeviceIdentity,


        /// <summary>
        /// Real-TimeClock - EQ-Next
        /// </summary>
        RealTimeClock,




        /// <summary>
        /// Counter
        /// </summary>
        Counter,

        /// <summary>
        /// Language - only for EQNext
        /// </summary>
        Language,


        /// <summary>
        /// The name itself is used as text and has to keep exactly this case.
        /// </summary>
        BatteryTest,    // the name is case sensitive here!!

        DeviceState,

        HumidifierMeasurementValues,
        // Names the other parts use
        DeviceConfigurations,
        ExternalDevice,
        ExternalDeviceInsufflation,
        ExternalDevicePressures,
        ExternalDeviceRampLimitation,
        ExternalDeviceTimes,
        ExternalDeviceVolumes,
        // Other names of the members above
        Tlv1Parameters = Set1TherapyParameter,
        Tlv2Parameters = Set2TherapyParameter,
        Tlv3Parameters = Set3TherapyParameter
    }
}
