/*
 * Small Spine runtime contracts and enums: updatable objects with an order, renderer-object
 * holders, texture loading and unloading, and mix, path, transform and blend modes.
 */
using System;

namespace Spine
{

public interface IConstraint : IUpdatable {
	int Order { get; }
}

public interface IHasRendererObject {
	object RendererObject { get; }
}

public interface IUpdatable {
	void Update();
}

public enum MixDirection {
	In, Out
}

public enum MixPose {
	Setup, Current, CurrentLayered
}

public enum PositionMode {
	Fixed, Percent
}

public enum RotateMode {
	Tangent, Chain, ChainScale
}

public enum SpacingMode {
	Length, Fixed, Percent
}

public interface TextureLoader {
	void Load (AtlasPage page, String path);
	void Unload (Object texture);
}

public enum TextureWrap {
	MirroredRepeat, ClampToEdge, Repeat
}

[Flags]
public enum TransformMode {
	Normal = 0,
	/// <summary>
	/// OnlyTranslation, 7, sets bits 1, 2 and 4; NoScaleOrReflection, 6, is NoScale plus bit 4,
	/// which has no name of its own.
	/// </summary>
	OnlyTranslation = 7,
	NoRotationOrReflection = 1,
	NoScale = 2,
	NoScaleOrReflection = 6
}

public enum BlendMode {
	Normal, Additive, Multiply, Screen
}

}
