/// <summary>
/// Lists two social networks as enum values: facebook is 0 and vk is 1.
/// </summary>
public enum SocialNetwork{
	facebook,
	vk,
}
