/*
 * Serializable pairing of a Unity runtime platform with the list of configuration variables that
 * apply to it.
 */
using System.Collections.Generic;
using UnityEngine;
using FenveRen.Core.Data.Models;
using System;

namespace FenveRen.Core.Data {
	[Serializable]
	public class PlatformConfig {
		public RuntimePlatform platform;
		public List<ConfigVariable> variables;
	}
}
