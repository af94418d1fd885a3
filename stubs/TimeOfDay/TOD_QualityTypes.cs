// Stand-in for Time of Day's quality settings (the values the game sets).
public enum TOD_CloudQualityType { Low, Medium, High }

public enum TOD_MeshQualityType { Low }

public enum TOD_SkyQualityType { PerVertex }

public enum TOD_StarQualityType { Low }
