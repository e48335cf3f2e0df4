/*
 * Contract for a CAPI application handle: setup through Initialize, listening that is switched on
 * and off, and outgoing messages through SendMessage, with one event for messages received and one
 * for messages sent. Read-only members report the application id, message numbering, installation
 * state, manufacturer data, versions and a profile for each controller. Because it extends
 * IDisposable, callers dispose it when they are done.
 */
using System;
using System.Runtime.InteropServices;
using Belrinia.Capi;
using Belrinia.Capi.Structures;

namespace Belrinia.Capi
{
  [ComVisible(false)]
  public interface ICapi: IDisposable {
    void Initialize();

    void StartListening();

    void StopListening();

    int AppId { get; }

    int NextMessageNumber { get; }

    bool IsInstalled { get; }

    string Manufacturer { get; }

    string SerialNumber { get; }

    CapiVersions CapiVersions { get; }

    DataStructure CapiProfile(int controller);

    event EventHandler<CapiMessageEventArgs> CapiMessageReceived;

    event EventHandler<CapiMessageEventArgs> CapiMessageSent;

    int SendMessage(CapiMessage message);
  }
}
