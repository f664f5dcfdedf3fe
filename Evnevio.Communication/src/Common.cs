using System;

namespace Evnevio.Communication
{
    /// <summary>
    /// Tipo de tranzas que es posible configurar. 
    /// </summary>
    public enum DeviceTypeEnum
    {
        NOT_SPECIFIED = 0x0,
        METER = 0x001,
        TRANSDUCER = 0x002
    }


    /// <summary>
    /// Estado de las lineas del modem
    /// </summary>
    [Flags]
    public enum ModemStatusFlag
    {
        Undefined = 0x0,
        ClearToSend = 0x10,
        DataSetReady = 0x20,
        Ring = 0x40,
        ReceiveLineSignalDetect = 0x80
    }

}
