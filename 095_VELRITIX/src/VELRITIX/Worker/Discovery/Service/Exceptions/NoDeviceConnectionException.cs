/*
 * Exception signalling that no devices are reachable at an address; it carries only a message.
 */
using System;
namespace VELRITIX.Worker.Discovery.Service.Exceptions;
public class NoDeviceConnectionException(string msg) : Exception(msg);
