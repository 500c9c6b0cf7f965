using System;

namespace Fendemex.ComLibrary.Phoenix.Protocol.SciFrame
{
	public enum SAPI
	{
		SYS		= 0x00,	// System Management
		SSR		= 0x01,	// Soft/Stand Alone Receiver
		RTC		= 0x02,	// Real Time Clock
		PWR		= 0x03,	// Power Management
		PROD	= 0x04,	// Production Data
		ALRT	= 0x05,	// Alert Management
		PCM		= 0x06,	// Production Configuration Mode

		ADC		= 0x10,	// Battery Level (power Analyse) and Temperature Measure
		BLV		= 0x11,	// Battery Level Management (Battery Capacity) 
		DIS		= 0x12,	// Display and LED management LC
		KBD		= 0x13,	// Key Board (Buttons)
		NVM		= 0x14,	// NonVolatil Memory Access
		SUB		= 0x15,	// SubUnit Control
		SCI		= 0x16,	// Serial Communication Interface
		BSM		= 0x17,	// Beep Sound Output Manager
		DIO		= 0x18,	// Digital Input/Output (Open, Closed contact function)
		LOG		= 0x19,	// Logging
		ENC		= 0x1A,	// Encryption, Decryption

		FFS		= 0x20,	// File Transfer System

		PAP		= 0x30,	// Proprietary Application Protocol

		MEP		= 0x31,	// Measure Execution Protocol
		BDL		= 0x32,	// Bundle
		ChannelControl	= 0x33,	// Bundle (channel) configuration list

		/// <summary>
		/// MEL and MUX share the value 0x41. Converting 0x41 back to a name can give either one, so
		/// branch on the value, not the name.
		/// </summary>
		MAN		= 0x40,	// Manchest Telegramm
		MEL		= 0x41,	// Meter Loopback Access
		MUX		= 0x41,	// Multikomm Muxmodus

		OAP		= 0x43, // OmniAmiComm Application Protocol

		ACC		= 0x60, // Alarm Clock Control
		GSM		= 0x61,	// GSM Link Termination
		GPS		= 0x62,
		FBK		= 0x63,	// Payload

		TTS		= 0x65,	// Text To Speach
		RSH		= 0x66,	// reverse shell
		COM		= 0x67,	// Communication Service Handling

		IHO		= 0x68,	// Inbound Hopping

		GRD		= 0x69,	// GRaDient
		DSE		= 0x6A,	// Daily Settlement Emulation

		LC		= 0x6B,	// Loop-Control

		BLE		= 0x6C,	// Bluetooth

		MSM		= 0x70, // Multi Service Modul

		CWI		= 0x80,	// Calendar Window Interface

		CTRL	= 0x81, // Control services

	}
}
