/*
 * Declares the one-way operations the server calls on a duplex client: exceptions, single value
 * changes, parameter list updates, mode changes and window changes. ISapsManikinService names this
 * interface as its callback contract.
 */
using System;
using System.ServiceModel;
using NetCommonLib;
using NetDataLib;

namespace NetRpcLib.Wcf
{
    /// <summary>
    /// Calls from the server to a duplex client. All one-way, so the server never waits on a
    /// client.
    /// </summary>
    public interface ISapsClientCallback
    {
        [OperationContract(IsOneWay = true)]
        void NotifyNewException(ExceptionData exData);

        /// <summary>
        /// The value arrives as text, with its type given as an integer code.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void NotifyValueHasChanged(string aParameterId, int aParameterType, string aParameterValue);

        [OperationContract(IsOneWay = true)]
        void ParameterListUpdate(DataPacket aPacket);

        /// <summary>
        /// The same list update as ParameterListUpdate, but sent in compressed form.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void CompressedParameterListUpdate(CompressedDataPacket aPacket);

        /// <summary>
        /// Adds the packet's version, so the client can tell which format the packet uses.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void CompressedParameterListUpdateWithPacketVersion(CompressedDataPacket aPacket, Version aPacketVersion);

        /// <summary>
        /// Besides the new mode, two flags tell the client whether to restart LLEAP and PM.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void ServerModeUpdate(ServerMode newMode, bool restartLLEAP, bool restartPM);

        [OperationContract(IsOneWay = true)]
        void ModifyWindowPropertiesCallback(string aWindowId, SetWindowPropertyEnum aVisible, SetWindowPropertyEnum aFloating, SetWindowPropertyEnum aActive, SetWindowPropertyEnum aEnabled, SetWindowPropertyEnum aSelected);

        [OperationContract(IsOneWay = true)]
        void ModifyWindowLayoutCallback(string aWindowLayoutXmlFile);
    }
}
